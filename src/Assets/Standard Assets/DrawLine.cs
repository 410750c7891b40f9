/*
 * Draws a straight line in immediate-mode GUI by stretching and rotating a one-pixel rectangle
 * that carries a shared texture. The overloads fill in GUI.contentColor and a width of 1 and all
 * reduce to the point-to-point version. That version changes GUI.matrix and GUI.color for the draw
 * and restores both afterwards.
 */
using UnityEngine;
[System.Serializable]
public class DrawLine : MonoBehaviour
{
    [System.NonSerialized]
    public static Texture2D lineTex;
    public static void  DrawLineWithGUI(Rect rect)
    {
        DrawLineWithGUI(rect, GUI.contentColor, 1);
    }
    public static void  DrawLineWithGUI(Rect rect, Color color)
    {
        DrawLineWithGUI(rect, color, 1);
    }
    public static void  DrawLineWithGUI(Rect rect, float width)
    {
        DrawLineWithGUI(rect, GUI.contentColor, width);
    }
    /// <summary>
    /// Uses the rectangle's top-left and bottom-right corners as the line's end points.
    /// </summary>
    public static void  DrawLineWithGUI(Rect rect, Color color, float width)
    {
        DrawLineWithGUI(new Vector2(rect.x, rect.y), new Vector2(rect.x + rect.width, rect.y + rect.height), color, width);
    }
    public static void  DrawLineWithGUI(Vector2 pointA, Vector2 pointB)
    {
        DrawLineWithGUI(pointA, pointB, GUI.contentColor, 1);
    }
    public static void  DrawLineWithGUI(Vector2 pointA, Vector2 pointB, Color color)
    {
        DrawLineWithGUI(pointA, pointB, color, 1);
    }
    public static void  DrawLineWithGUI(Vector2 pointA, Vector2 pointB, float width)
    {
        DrawLineWithGUI(pointA, pointB, GUI.contentColor, width);
    }
    public static void  DrawLineWithGUI(Vector2 pointA, Vector2 pointB, Color color, float width)
    {
        Matrix4x4 savedMatrix = GUI.matrix;
        // The texture is built on the first call and cached in the static field for all later
        // calls.
        if (!lineTex)
        {
            lineTex = new Texture2D(10, 10);
            lineTex.SetPixel(0, 0, Color.white);
            lineTex.Apply();
        }
        Color savedColor = GUI.color;
        GUI.color = color;
        // Vector3.Angle is unsigned (0 to 180), so the sign comes from the y order: A(0,0) to
        // B(10,-10) gives 45, which is flipped to -45.
        float angle = Vector3.Angle(pointB - pointA, new Vector3(1, 0, 0));
        if (!(pointA.y <= pointB.y))
            angle = -angle;
        // Scales length along x and width along y; the half-pixel pivot offset centres the
        // one-pixel rect on the line before it is rotated around pointA.
        GUIUtility.ScaleAroundPivot(new Vector2((pointB - pointA).magnitude, width), new Vector2(pointA.x, pointA.y + 0.5f));
        GUIUtility.RotateAroundPivot(angle, pointA);
        GUI.DrawTexture(new Rect(pointA.x, pointA.y, 1, 1), lineTex);
        GUI.matrix = savedMatrix;
        GUI.color = savedColor;
    }
}

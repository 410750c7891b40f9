/*
 * Click handlers for a ship-customisation screen. Each Select_ class writes a fixed choice number
 * into one of the four red module slots held in StaticVarLib. Bouton_Valid reads those slots back,
 * and it picks the red or the green set from the loaded scene name. A slot at 0 counts as not
 * chosen.
 */
using System;
using UnityEngine;
[System.Serializable]
public class Bouton_Valid : MonoBehaviour
{
	public virtual void  OnMouseUp()
	{
		// In the red customisation scene only the red slots are checked. An incomplete red
		// selection prints nothing and never falls through to the green test below.
		if (Application.loadedLevelName == "personnalisationVaisseauxRouge")
		{
			if (StaticVarLib.module1Rouge != 0 && StaticVarLib.module2Rouge != 0 && StaticVarLib.module3Rouge != 0 && StaticVarLib.module4Rouge != 0)
			{
				// Prints only once all four slots are non-zero. Example: slots 2, 1, 4 and 3 print
				// as "2,1,4,3" to the console.
				print((StaticVarLib.module1Rouge + "," + StaticVarLib.module2Rouge + "," + StaticVarLib.module3Rouge + "," + StaticVarLib.module4Rouge));
			}
		}
		else if (StaticVarLib.module1Vert != 0 && StaticVarLib.module2Vert != 0 && StaticVarLib.module3Vert != 0 && StaticVarLib.module4Vert != 0)
		{
			print((StaticVarLib.module1Vert + "," + StaticVarLib.module2Vert + "," + StaticVarLib.module3Vert + "," + StaticVarLib.module4Vert));
		}
	}
}
[System.Serializable]
public class Select_Module1Rouge : MonoBehaviour
{
	/// <summary>
	/// Unity calls OnMouseUp when a mouse button is released over this object's collider. Each
	/// handler simply overwrites its slot, so the last click on a slot wins.
	/// </summary>
	public virtual void  OnMouseUp()
	{
		StaticVarLib.module1Rouge = 1;
	}
}
[System.Serializable]
public class Select_Module1Rouge2 : MonoBehaviour
{
	public virtual void  OnMouseUp()
	{
		StaticVarLib.module1Rouge = 2;
	}
}
[System.Serializable]
public class Select_Module1Rouge3 : MonoBehaviour
{
	public virtual void  OnMouseUp()
	{
		StaticVarLib.module1Rouge = 3;
	}
}
[System.Serializable]
public class Select_Module1Rouge4 : MonoBehaviour
{
	public virtual void  OnMouseUp()
	{
		StaticVarLib.module1Rouge = 4;
	}
}
[System.Serializable]
public class Select_Module2Rouge : MonoBehaviour
{
	public virtual void  OnMouseUp()
	{
		StaticVarLib.module2Rouge = 1;
	}
}
[System.Serializable]
public class Select_Module2Rouge2 : MonoBehaviour
{
	public virtual void  OnMouseUp()
	{
		StaticVarLib.module2Rouge = 2;
	}
}
[System.Serializable]
public class Select_Module2Rouge3 : MonoBehaviour
{
	public virtual void  OnMouseUp()
	{
		StaticVarLib.module2Rouge = 3;
	}
}
[System.Serializable]
public class Select_Module2Rouge4 : MonoBehaviour
{
	public virtual void  OnMouseUp()
	{
		StaticVarLib.module2Rouge = 4;
	}
}
[System.Serializable]
public class Select_Module3Rouge : MonoBehaviour
{
	public virtual void  OnMouseUp()
	{
		StaticVarLib.module3Rouge = 1;
	}
}
[System.Serializable]
public class Select_Module3Rouge2 : MonoBehaviour
{
	public virtual void  OnMouseUp()
	{
		StaticVarLib.module3Rouge = 2;
	}
}
[System.Serializable]
public class Select_Module3Rouge3 : MonoBehaviour
{
	public virtual void  OnMouseUp()
	{
		StaticVarLib.module3Rouge = 3;
	}
}
[System.Serializable]
public class Select_Module3Rouge4 : MonoBehaviour
{
	public virtual void  OnMouseUp()
	{
		StaticVarLib.module3Rouge = 4;
	}
}
[System.Serializable]
public class Select_Module4Rouge : MonoBehaviour
{
	/// <summary>
	/// The fourth slot has handlers for choices 1 to 3 only.
	/// </summary>
	public virtual void  OnMouseUp()
	{
		StaticVarLib.module4Rouge = 1;
	}
}
[System.Serializable]
public class Select_Module4Rouge2 : MonoBehaviour
{
	public virtual void  OnMouseUp()
	{
		StaticVarLib.module4Rouge = 2;
	}
}
[System.Serializable]
public class Select_Module4Rouge3 : MonoBehaviour
{
	public virtual void  OnMouseUp()
	{
		StaticVarLib.module4Rouge = 3;
	}
}

/*
 * Turns the module choices stored in StaticVarLib into stat values when the scene starts, with red
 * and green sides handled separately by the same table. Only the second module of each side
 * changes anything. Every other switch does nothing for any value. A value outside 1 to 3 leaves
 * the earlier stat values untouched.
 */
using System;
using UnityEngine;

[Serializable]
public class CustomToGameScript : MonoBehaviour
{
	public CustomToGameScript()
	{
	}

	public virtual void Start()
	{
		switch (StaticVarLib.module1Rouge)
		{
		case 1:
			break;
		case 2:
			break;
		case 3:
			break;
		}
		// Module 2 picks the life boost (1 gives 0, 2 gives 100, 3 gives 250). Every case also
		// resets shield resistance to 0.
		switch (StaticVarLib.module2Rouge)
		{
		case 1:
			StaticVarLib.lifeBoostRed = 0;
			StaticVarLib.shieldResistRed = 0;
			break;
		case 2:
			StaticVarLib.lifeBoostRed = 100;
			StaticVarLib.shieldResistRed = 0;
			break;
		case 3:
			StaticVarLib.lifeBoostRed = 250;
			StaticVarLib.shieldResistRed = 0;
			break;
		}
		switch (StaticVarLib.module3Rouge)
		{
		case 1:
			break;
		case 2:
			break;
		case 3:
			break;
		}
		switch (StaticVarLib.module4Rouge)
		{
		case 1:
			break;
		case 2:
			break;
		case 3:
			break;
		}
		switch (StaticVarLib.module1Vert)
		{
		case 1:
			break;
		case 2:
			break;
		case 3:
			break;
		}
		// Same table as red, so green choice 3 gives lifeBoostGreen 250 and shieldResistGreen 0.
		switch (StaticVarLib.module2Vert)
		{
		case 1:
			StaticVarLib.lifeBoostGreen = 0;
			StaticVarLib.shieldResistGreen = 0;
			break;
		case 2:
			StaticVarLib.lifeBoostGreen = 100;
			StaticVarLib.shieldResistGreen = 0;
			break;
		case 3:
			StaticVarLib.lifeBoostGreen = 250;
			StaticVarLib.shieldResistGreen = 0;
			break;
		}
		switch (StaticVarLib.module3Vert)
		{
		case 1:
			break;
		case 2:
			break;
		case 3:
			break;
		}
		switch (StaticVarLib.module4Vert)
		{
		case 1:
			break;
		case 2:
			break;
		case 3:
			break;
		}
	}
}

using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class CustomToGameScript : MonoBehaviour
{
	public CustomToGameScript()
	{
	}

	public virtual void Start()
	{
		int module1Rouge = StaticVarLib.module1Rouge;
		switch (module1Rouge)
		{
		case 1:
			break;
		case 2:
			break;
		case 3:
			break;
		}
		int module2Rouge = StaticVarLib.module2Rouge;
		switch (module2Rouge)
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
		int module3Rouge = StaticVarLib.module3Rouge;
		switch (module3Rouge)
		{
		case 1:
			break;
		case 2:
			break;
		case 3:
			break;
		}
		int module4Rouge = StaticVarLib.module4Rouge;
		switch (module4Rouge)
		{
		case 1:
			break;
		case 2:
			break;
		case 3:
			break;
		}
		int module1Vert = StaticVarLib.module1Vert;
		switch (module1Vert)
		{
		case 1:
			break;
		case 2:
			break;
		case 3:
			break;
		}
		int module2Vert = StaticVarLib.module2Vert;
		switch (module2Vert)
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
		int module3Vert = StaticVarLib.module3Vert;
		switch (module3Vert)
		{
		case 1:
			break;
		case 2:
			break;
		case 3:
			break;
		}
		int module4Vert = StaticVarLib.module4Vert;
		switch (module4Vert)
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

/*
 * Names five font kinds with explicit integer values for casting.
 */
using UnityEngine;
using UnityEngine.UI;



public enum FontType
{
    MainFont=0,
    MainFonti=1,
    ShopFont = 2,
    ShopFonti = 3,
    NumberFont = 4
}

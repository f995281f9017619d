/*
 * Declares enums for fade options, manager phases, item kinds and a two-way direction.
 */
using UnityEngine;


public enum eFadeConditions
{
    NoFade,
    FadeInOnly,
    FadeOutOnly,
    FadeInAndOut
}

public enum eGUI_ITEMS_MANAGER_STATE
{
    Enter,
    Settled,
    Exiting,
    ExitComplete,
}

public enum eGUI_ITEM_TYPE
{
    Image,
    Text,
    Button
}
public enum instructionDirection
{
    Left = 1,
    Right = 2,
}

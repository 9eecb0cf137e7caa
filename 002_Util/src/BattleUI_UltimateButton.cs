using UnityEngine;

//==============================================================================
/**
@file    BattleUI_UltimateButton.cs
@brief   究極技ボタン。
*/
//==============================================================================
[RequireComponent(typeof(BoxCollider))]
public class  BattleUI_UltimateButton : BattleUI_CommandButton {
}

/*
 * Command button that shows no cooldown effect when it becomes usable.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class BattleUI_AttackButton : BattleUI_CommandButton
{
    protected override void ShowCoolTimeEffect()
    {
    }
}

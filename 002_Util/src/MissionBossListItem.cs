/*
 * Adds nothing to MissionListItem and inherits all of its behaviour unchanged.
 */
using UnityEngine;

public class MissionBossListItem : MissionListItem
{
    //------------------------------------------------------------------------------------------------------------------

}

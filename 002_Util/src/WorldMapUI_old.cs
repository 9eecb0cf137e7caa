/*
 * Holds inspector references to world-map and dungeon UI objects and scroll bars; it declares no
 * methods.
 */
using UnityEngine;
using Info;
using Util;

public class WorldMapUI_old : BaseBehaviour {

    public CloudAnimation cloudAni;

    public GameObject worldMap;
    public GameObject dungeonBG;
    public GameObject dungeonBtn;
    public GameObject badge;
    public UILabel badgeLabel;

    public UIScrollBar scrollBarH;
    public UIScrollBar scrollBarV;
}

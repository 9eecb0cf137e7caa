/*
 * Draws one node of a dungeon's room map: either a room tile with its number and optional chest,
 * or a road piece between rooms. Each tile also carries a marker for the user's position, which
 * SetPosition can move with or without a tween.
 */
using UnityEngine;

public class DungeonMapItem : BaseBehaviour
{
	[SerializeField] private UISprite m_chestImg;
	[SerializeField] private UILabel m_roomNumberLabel;
	[SerializeField] private UISprite m_background;
	[SerializeField] private GameObject m_userPosition;

	private void Awake()
	{
		m_userPosition.SetActive(false);
	}

	/// <summary>
	/// Builds the sprite name from "ico_map_", then "end_" or "middle_", then "on" or "off". For
	/// example, room 1 when cleared becomes "ico_map_end_on". The last room uses the end piece
	/// rotated 180 degrees. Only room 1 shows the user marker.
	/// </summary>
	public void SetupMapRoom(string chestName, int roomNumber, bool isLast, bool isClear)
	{
		if(string.IsNullOrEmpty(chestName))
		{
			m_chestImg.gameObject.SetActive(false);
		}
		else
		{
			m_chestImg.gameObject.SetActive(true);
			m_chestImg.spriteName = chestName;
		}

		m_roomNumberLabel.gameObject.SetActive(true);
		m_roomNumberLabel.text = roomNumber.ToString();

		string imgName = "ico_map_";
		string color = string.Empty;

		if(roomNumber == 1 || isLast)
		{
			color = "end_";
			m_background.transform.localEulerAngles = new Vector3(0, 0, isLast ? 180f : 0);
		}
		else
		{
			color = "middle_";
		}
		
		string state = isClear ? "on" : "off";

		m_background.spriteName = imgName + color + state;
		m_background.transform.localScale = new Vector3(34, 34, 1);
		m_background.depth = 10;

		name = roomNumber.ToString();

		m_userPosition.SetActive(roomNumber == 1);
	}

	public void SetupMapRoad(int roomNumber, bool isDoorOpen)
	{
		m_chestImg.gameObject.SetActive(false);
		m_roomNumberLabel.gameObject.SetActive(false);
		m_background.spriteName = isDoorOpen ? "ico_map_road_on" : "ico_map_road_off";
		m_background.transform.localScale = new Vector3(18, 10, 1);

		name = roomNumber.ToString() + "-" + roomNumber.ToString();
	}

	public void SetPosition(int roomNumber, bool isDoorOpen, float width, bool showAni)
	{
		// Rooms sit two widths apart, so room 3 with width 20 is placed at x = 80. The tween
		// starts from wherever the marker is now.
		Vector3 targetPosition = new Vector3((roomNumber - 1) * width * 2, 0, 0);

		if(showAni)
		{
			TweenPosition tween = m_userPosition.GetComponent<TweenPosition>();
			tween.from = m_userPosition.transform.localPosition;
			tween.to = targetPosition;
			tween.Reset();
			tween.Play(true);
		}
		else
		{
			m_userPosition.transform.localPosition = targetPosition;
		}
	}
}

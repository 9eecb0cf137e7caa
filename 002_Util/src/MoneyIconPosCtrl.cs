using UnityEngine;

/// <summary>
/// Keeps a money icon just left of the text of the price label on this object. The icon is a
/// sibling of the label, so both share one local space. Call Repos after changing the text.
/// </summary>
public class MoneyIconPosCtrl : MonoBehaviour
{
	[SerializeField] Transform m_icon;
	[SerializeField] float m_gap = 4f;

	public void Repos()
	{
		UILabel label = GetComponent<UILabel>();
		float width = label.relativeSize.x * label.transform.localScale.x;

		// The label's position is its pivot, so the text's left edge is found from the pivot side.
		float left = label.transform.localPosition.x + label.pivotOffset.x * width;

		m_icon.localPosition = new Vector3(left - m_gap, m_icon.localPosition.y, m_icon.localPosition.z);
	}
}

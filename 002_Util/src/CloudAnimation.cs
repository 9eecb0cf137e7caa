/*
 * Drifts four cloud sprites leftward across a 1361 by 991 area and wraps each one back to the
 * right edge once it passes the left edge. StartAnimation builds an empty carrier object per
 * cloud, shuffles the six row slots, then places a clone of each prefab cloud in its carrier. Only
 * after that does it set m_isPlaying, so Update never reads the carrier and speed arrays before
 * they exist. Update also copies the parent panel's x and y onto this object each frame, so the
 * clouds follow the panel.
 */
using UnityEngine;

public class CloudAnimation : BaseBehaviour {
	#region Field 
	private GameObject[] m_clouds; 
	private float[] m_speeds; 
	/// <summary>
	/// Index into m_rowPosition for the next Y slot; GetYPosition wraps it at six so vertical slots
	/// are reused in shuffled order.
	/// </summary>
	private int m_currRow;
	private bool m_isPlaying;
	private UIPanel m_parentPanel;
	#endregion
	#region Attribute
	
	private int MAX_CLOUD_COUNT = 4;
	[SerializeField] private GameObject[] m_originalClouds = new GameObject[4];
	/// <summary>
	/// Six evenly spaced slot numbers, shuffled by InitRowOrder; both X and Y positions are taken
	/// from these slots.
	/// </summary>
	private float[] m_rowPosition = {1, 2, 3, 4, 5, 6};
	private float m_baseSpeed = 8.0f;
	
	private float SCALE_X = 1361f;
	private float SCALE_Y = 991f;
	#endregion
	#region Event Handler
	void Update() {
		if(m_isPlaying == true) {
			for(int i = 0; i < MAX_CLOUD_COUNT; i++) {
				m_clouds[i].transform.localPosition -= new Vector3(m_speeds[i] * Time.deltaTime, 0.0f, 0.0f);
				if(IsCloudOutOfMap(m_clouds[i]) == true) {
					ResetCloud(m_clouds[i], i);
				}
			}
		}
		if(m_parentPanel != null) {
			gameObject.transform.localPosition = new Vector3(m_parentPanel.transform.localPosition.x, m_parentPanel.transform.localPosition.y, 0);
		}
	}
	#endregion
	#region Main Method
	public void StartAnimation(UIPanel parentPanel) {
		m_parentPanel = parentPanel;
		InitCloudCarrier();
		InitRowOrder();
		InitPosition();
		m_isPlaying = true;
	}
	
	private void InitRowOrder() {
		for(int i = 0; i < m_rowPosition.Length; i++) {
			// Swaps each slot with a random slot, so the clouds' starting rows and columns differ
			// from run to run.
			int x = Random.Range(0, m_rowPosition.Length);
			float tmp = m_rowPosition[i];
			m_rowPosition[i] = m_rowPosition[x];
			m_rowPosition[x] = tmp;
		}
	}
	
	private void InitCloudCarrier() {
		m_clouds = new GameObject[MAX_CLOUD_COUNT];
		m_speeds = new float[MAX_CLOUD_COUNT];
		for(int i = 0; i < MAX_CLOUD_COUNT; i++) {
			m_clouds[i] = new GameObject();
			m_clouds[i].SetActive(true);
			// Carriers are parented to this object and share its layer, so the following of the
			// panel in Update moves every cloud at once.
			m_clouds[i].transform.parent = gameObject.transform;
			m_clouds[i].transform.localScale = Vector3.one * Random.Range(0.8f, 1.1f);
			m_clouds[i].transform.localPosition = Vector3.zero;
			m_clouds[i].layer = gameObject.layer;
			m_clouds[i].name = "Cloud" + i.ToString();
		}
	}
	
	private void InitPosition() {
		for(int i = 0; i < MAX_CLOUD_COUNT; i++) {
			// Only carriers with no clone get one; carriers just made by InitCloudCarrier have
			// none. m_originalClouds needs at least MAX_CLOUD_COUNT entries.
			if(m_clouds[i].transform.childCount == 0) {
				GameObject go = Instantiate(m_originalClouds[i]) as GameObject;
				go.SetActive(true);
				go.transform.parent = m_clouds[i].transform;
				go.transform.localScale = m_originalClouds[i].transform.localScale;
				go.transform.localPosition = Vector3.zero;
				go.layer = gameObject.layer;
				go.name = i.ToString();
				
				m_clouds[i].transform.localPosition = new Vector3(GetXPosition(i), GetYPosition(), 0.0f);
				int x = Random.Range(50, 151);
				// x is an integer from 50 to 150, so the starting speed is 4 to 12 units per
				// second.
				m_speeds[i] = m_baseSpeed * x * 0.01f;
			}
		}
	}
	
	private float GetXPosition(int index) {
		float x = 0;
		// Cloud i takes slot m_rowPosition[5 - i]; with a width of 1361 the step is 1361/7 ≈
		// 194.4, so slot 1 gives -680.5 + 194.4 ≈ -486.1 before the ±10 jitter.
		x = -SCALE_X * 0.5f + SCALE_X / (m_rowPosition.Length + 1) * m_rowPosition[m_rowPosition.Length - 1 - index];
		x += Random.Range(-10f, 10f);
		return x;
	}
	
	private float GetYPosition() {
		float x = 0;
		if(m_currRow >= m_rowPosition.Length) {
			m_currRow = 0;
		}
		x = -SCALE_Y * 0.5f + SCALE_Y / (m_rowPosition.Length + 1) * m_rowPosition[m_currRow];
		x += Random.Range(-50f, 50f);
		m_currRow++;
		return x;
	}
	
	private bool IsCloudOutOfMap(GameObject go) {
		float offset = 200f;
		// The left limit is -680.5 - 200 = -880.5, far enough past the edge that the cloud is off
		// screen before it wraps.
		if(go.transform.localPosition.x < -SCALE_X * 0.5f - offset) {
			return true;
		} else {
			return false;
		}
	}
	
	private void ResetCloud(GameObject go, int index) {
		float x;
		float offset = 200f;
		// Respawns at +880.5, the mirror of the exit limit, with a new row and scale.
		x = SCALE_X * 0.5f + offset;
		
		go.transform.localPosition = new Vector3(x, GetYPosition(), 0.0f);
		// The integer range 100 to 199 gives reset speeds of 8 to 15.92, faster than the starting
		// range.
		int ratio = Random.Range(100, 200);
		m_speeds[index] = m_baseSpeed * ratio * 0.01f;
		go.transform.localScale = Vector3.one * Random.Range(0.8f, 1.1f);
	}
	#endregion
}

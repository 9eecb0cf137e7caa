/*
 * Animates a UISlider filling up, possibly several times over. Go sets the start value, the number
 * of wraps and the end value. Each Update then adds 0.45 per second and reports the new value to
 * the parent through OnIncreaseSliderValue. Each time the slider reaches 1 while wraps remain, it
 * resets to 0, adds one to the label's number and sends OnIncreaseValue. With no wraps left and
 * the end value reached, the component removes itself.
 */
using UnityEngine;

public class SliderIncreaseCtrl : MonoBehaviour
{
	int m_nIncreaseCnt;
	float m_startVal;
	float m_endVal;
	/// <summary>
	/// Starts true so that Update stays idle until Go is called.
	/// </summary>
	bool m_finishedUpdate = true;

	GameObject slider;
	GameObject Label_Level;

	void Start()
	{
		slider = this.gameObject.GetComponent<UISlider>().gameObject;
	}
	
	// Update is called once per frame
	void Update()
	{
		if (m_finishedUpdate == false)
		{
			UpdateExp();
		}
	}

	/// <summary>
	/// For example, Go(2, 0.3f, 0.6f, label) fills from 0.3 to 1, wraps, fills again, wraps again,
	/// then stops at or just past 0.6, adding 2 to the label.
	/// </summary>
	public void Go(int nIncreaseCnt, float startVal, float endVal, GameObject label)
	{
		m_nIncreaseCnt = nIncreaseCnt;
		m_startVal = startVal;
		m_endVal = endVal;
		Label_Level = label;

		if (slider == null)
		{
			slider = this.gameObject.GetComponent<UISlider>().gameObject;
		}

		slider.GetComponent<UISlider>().sliderValue = startVal;
		m_finishedUpdate = false;
	}

	private void UpdateExp()
	{
		if (m_finishedUpdate == true)
		{
			return;
		}
		
		float speed = .45f;
		if (slider.GetComponent<UISlider>().sliderValue >= 1.0f
		    && m_nIncreaseCnt > 0)
		{
			m_nIncreaseCnt--;

			if (Label_Level != null)
			{
				// The label text must parse as an integer, or int.Parse throws.
				Label_Level.GetComponent<UILabel>().text
					= (int.Parse(Label_Level.GetComponent<UILabel>().text) + 1)
						.ToString();
			}

			slider.GetComponent<UISlider>().sliderValue = 0;
			if (gameObject.transform.parent != null)
			{
				gameObject.transform.parent.gameObject.SendMessage("OnIncreaseValue", SendMessageOptions.DontRequireReceiver);
			}
			return;
		}
		else if (slider.GetComponent<UISlider>().sliderValue >= m_endVal 
		         && m_nIncreaseCnt <= 0)
		{
			Debug.Log("finished");
			m_finishedUpdate = true;
			Destroy(this.gameObject.GetComponent<SliderIncreaseCtrl>());
			return;
		}

		slider.GetComponent<UISlider>().sliderValue += speed * Time.deltaTime;
		if (gameObject.transform.parent != null)
		{
			gameObject.transform.parent.gameObject.SendMessage("OnIncreaseSliderValue", slider.GetComponent<UISlider>().sliderValue, SendMessageOptions.DontRequireReceiver);
		}
	}
}

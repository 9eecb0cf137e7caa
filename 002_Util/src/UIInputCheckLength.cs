using UnityEngine;

public class UIInputCheckLength : MonoBehaviour {

    public int StringLength = 25;
    // Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    //input change
    void OnInputChanged()
    {
        // Cuts the text to StringLength characters whenever input exceeds it.
        if (gameObject.GetComponent<UIInput>().text.ToCharArray().Length > StringLength)
        {
            gameObject.GetComponent<UIInput>().text = gameObject.GetComponent<UIInput>().text.Substring(0, StringLength);
        }
    }
}

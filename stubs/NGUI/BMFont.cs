// Stand-in for NGUI's BMFont: the data of a bitmap font; only its size is kept.
[System.Serializable]
public class BMFont
{
	public int charSize = 16;
}

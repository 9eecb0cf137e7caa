// Stand-in for NGUI's UIDrawCall: only its clipping kinds; nothing is drawn.
public class UIDrawCall
{
	public enum Clipping
	{
		None,
		SoftClip,
	}
}

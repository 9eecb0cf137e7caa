using System;

[Serializable]
/// <summary>
/// The inset class which contains the inset values of a certain view.
/// </summary>
public class UniWebViewEdgeInsets
{
	public int top;
	public int left;
	public int bottom;
	public int right;
	public UniWebViewEdgeInsets(int aTop, int aLeft, int aBottom, int aRight)
	{
		top = aTop;
		left = aLeft;
		bottom = aBottom;
		right = aRight;
	}

	public override int GetHashCode()
	{
		// The hash is the sum, so (1,2,3,4) and (4,3,2,1) share one. Equals still compares each
		// side.
		return (top + left + bottom + right).GetHashCode();
	}

	public override bool Equals(object obj)
	{
		// The runtime types must match exactly, so a subclass instance never equals a base
		// instance.
		if (obj == null || this.GetType() != obj.GetType())
		{
			return false;
		}

		var inset = (UniWebViewEdgeInsets)obj;
		return top == inset.top && left == inset.left && bottom == inset.bottom && right == inset.right;
	}

	public static bool operator == (UniWebViewEdgeInsets inset1, UniWebViewEdgeInsets inset2)
	{
		// A null left operand equals only a null right operand. Otherwise a null right operand
		// compares unequal.
		if (object.ReferenceEquals(inset1, null))
		{
			return object.ReferenceEquals(inset2, null);
		}
		return inset1.Equals(inset2);
	}

	public static bool operator != (UniWebViewEdgeInsets inset1, UniWebViewEdgeInsets inset2)
	{
		return !(inset1 == inset2);
	}
}

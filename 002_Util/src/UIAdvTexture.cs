/*
 * Builds the mesh for a UITexture in one of several layouts borrowed from UISprite: simple,
 * sliced, filled (linear or radial), tiled, cropped and circle. OnFill picks the routine from the
 * stored type, and each routine appends positions, UVs and colors to the three shared buffers in
 * matching order, four entries per quad. Positions are in a normalized widget space where x runs 0
 * to 1 and y runs 0 to -1. Colors are the widget color with alpha scaled by the panel alpha,
 * premultiplied when premultipliedAlpha is set. Property setters flag the widget as changed only
 * when the value really differs.
 */
using UnityEngine;

/// <summary>
/// Texture version of the UISprite.
/// </summary>

public class UIAdvTexture : UITexture
{
	/// <summary>
	/// Chooses the fill routine in OnFill; Simple hands the work to the base UITexture.
	/// </summary>
	[HideInInspector][SerializeField] UISprite.Type mType = UISprite.Type.Simple;

	[HideInInspector][SerializeField] bool mInvert		= false;

	/// <summary>
	/// Read only by SlicedFill, where false drops the middle cell of the 3x3 grid.
	/// </summary>
	[SerializeField][HideInInspector] bool mFillCenter					= true;
	[HideInInspector][SerializeField] UISprite.FillDirection mFillDirection	= UISprite.FillDirection.Radial360;
	[HideInInspector][SerializeField] float mFillAmount				= 1.0f;
	/// <summary>
	/// Fraction of mRect's width and height to show in Cropped mode; paired with mCropOffset, which
	/// is also a fraction of the rect size.
	/// </summary>
	[HideInInspector][SerializeField] Vector2 mCropSize 				= Vector2.one;
	[SerializeField][HideInInspector] Vector2 mCropOffset 				= Vector2.zero;

	/// <summary>
	/// Cast to int in CircleFill and used directly as the number of rim segments.
	/// </summary>
	[SerializeField][HideInInspector] UISprite.CirclePrecision mCirclePrecision = UISprite.CirclePrecision.V8;

	/// <summary>
	/// Sprite type used -- simple, sliced, or filled.
	/// </summary>

	public UISprite.Type type { get { return mType; } set { if (mType != value) { mType = value; MarkAsChanged(); } } }

	/// <summary>
	/// Whether the center section of the sliced sprite will be filled or not. Usually you want it.
	/// </summary>

	public bool fillCenter { get { return mFillCenter; } set { if (mFillCenter != value) { mFillCenter = value; MarkAsChanged(); } } }

	/// <summary>
	/// Direction of the cut operation when the type is set to 'Filled'.
	/// </summary>

	public UISprite.FillDirection fillDirection
	{
		get
		{
			return mFillDirection;
		}
		set
		{
			if (mFillDirection != value)
			{
				mFillDirection = value;
				// Unlike type and fillCenter, this and the setters below raise mChanged directly
				// instead of calling MarkAsChanged.
				mChanged = true;
			}
		}
	}

	/// <summary>
	/// Amount of the texture shown when the sprite type is set to 'Filled'.
	/// </summary>

	public float fillAmount
	{
		get
		{
			return mFillAmount;
		}
		set
		{
			// Clamping happens before the comparison, so setting 1.7 stores 1 and marks nothing if
			// the amount is already 1.
			float val = Mathf.Clamp01(value);

			if (mFillAmount != val)
			{
				mFillAmount = val;
				mChanged = true;
			}
		}
	}

	/// <summary>
	/// Whether the sprite should be filled in the opposite direction.
	/// </summary>

	public bool invert
	{
		get
		{
			return mInvert;
		}
		set
		{
			if (mInvert != value)
			{
				mInvert = value;
				mChanged = true;
			}
		}
	}

	/// <summary>
	/// Size of the stretched area in pixels to display
	/// </summary>

	public Vector2 cropSize
	{
		get
		{
			return mCropSize;
		}
		set
		{
			if (mCropSize != value)
			{
				mCropSize = value;
				mChanged = true;
			}
		}
	}

	/// <summary>
	/// Offset of the stretched area
	/// </summary>

	public Vector2 cropOffset
	{
		get
		{
			return mCropOffset;
		}
		set
		{
			if (mCropOffset != value)
			{
				mCropOffset = value;
				mChanged = true;
			}
		}
	}

	/// <summary>
	/// Circle precision
	/// </summary>

	public UISprite.CirclePrecision circlePrecision
	{
		get
		{
			return mCirclePrecision;
		}
		set
		{
			if (mCirclePrecision != value)
			{
				mCirclePrecision = value;
				mChanged = true;
			}
		}
	}

	/// <summary>
	/// Fill the buffers using the sprite's currently chosen drawing method.
	/// </summary>
	public override void OnFill(BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols)
	{
		int start = verts.size;

		// A type not listed here appends nothing to the buffers.
		switch (type)
		{
			case UISprite.Type.Simple: base.OnFill(verts, uvs, cols); break;
			case UISprite.Type.Sliced: SlicedFill(verts, uvs, cols); break;
			case UISprite.Type.Filled: FilledFill(verts, uvs, cols); break;
			case UISprite.Type.Tiled: TiledFill(verts, uvs, cols); break;
			case UISprite.Type.Cropped: CroppedFill(verts, uvs, cols); break;
			case UISprite.Type.Circle: CircleFill(verts, uvs, cols); break;
		}
	}

	/// <summary>
	/// Sliced sprite fill function.
	/// </summary>

	private void SlicedFill (BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols)
	{
		// Four grid lines per axis; cell (x, y) spans xys[x]..xys[x+1] in x and xys[y]..xys[y+1]
		// in y.
		Vector2[] xys = new Vector2[4];
		Vector2[] uvs2 = new Vector2[4];

		var main = mainTexture;

		xys [0] = Vector2.zero;
		xys [1] = Vector2.zero;
		xys [2] = new Vector2 (1f, -1f);
		xys [3] = new Vector2 (1f, -1f);
			
		// Without a main texture the grid keeps its default edges and all UVs are zero.
		if (main != null)
		{
			// Calculate the border's texture coordinates
			float px = uvRect.xMin;
			float nx = uvRect.xMax;
			float py = uvRect.yMin;
			float ny = uvRect.yMax;

			Vector3 scale = cachedTransform.localScale;
			// Negative scale is clamped to zero before dividing the texture size by it.
			scale.x = Mathf.Max(0f, scale.x);
			scale.y = Mathf.Max(0f, scale.y);

			var v = new Vector2 (scale.x / main.width, scale.y / main.height);

			// Border sizes are turned into fractions of the widget by dividing by the
			// scale-to-texture ratio.
			Vector2 pBorder = new Vector2 (px / v.x, py / v.y);
			Vector2 nBorder = new Vector2 (nx / v.x, ny / v.y);

			// Choose the ordering so it works with the pivot properly
			UIWidget.Pivot p = pivot;

			// Right pivots anchor the grid at x = 1. Example: pBorder.x 0.3 and nBorder.x 0.9 give
			// xys x of -0.2, 0.1, 0.1, 1.0, so overflow spills left; other pivots would give 0,
			// 0.3, 0.3, 1.2.
			if (p == UIWidget.Pivot.Right || p == UIWidget.Pivot.TopRight || p == UIWidget.Pivot.BottomRight)
			{
				xys[0].x = Mathf.Min(0, 1f - (nBorder.x + pBorder.x));
				xys[1].x = xys[0].x + pBorder.x;

				xys[2].x = xys[0].x + Mathf.Max(pBorder.x, 1f - nBorder.x);
				xys[3].x = xys[0].x + Mathf.Max(pBorder.x + nBorder.x, 1f);
			}
			else
			{
				xys[1].x = pBorder.x;
				xys[2].x = Mathf.Max(pBorder.x, 1f - nBorder.x);
				xys[3].x = Mathf.Max(pBorder.x + nBorder.x, 1f);
			}

			// Same scheme for bottom pivots, with signs flipped because y runs from 0 down to -1.
			if (p == UIWidget.Pivot.Bottom || p == UIWidget.Pivot.BottomLeft || p == UIWidget.Pivot.BottomRight)
			{
				xys[0].y = Mathf.Max(0f, -1f - (nBorder.y + pBorder.y));
				xys[1].y = xys[0].y + pBorder.y;

				xys[2].y = xys[0].y + Mathf.Min(pBorder.y, -1f - nBorder.y);
				xys[3].y = xys[0].y + Mathf.Min(pBorder.y + nBorder.y, -1f);
			}
			else
			{
				xys[1].y = pBorder.y;
				xys[2].y = Mathf.Min(pBorder.y, -1f - nBorder.y);
				xys[3].y = Mathf.Min(pBorder.y + nBorder.y, -1f);
			}

			uvs2[0] = new Vector2 (mRect.xMin, mRect.yMax);
			uvs2[1] = new Vector2 (mRect.xMin, mRect.yMax);
			uvs2[2] = new Vector2 (mRect.xMax, mRect.yMin);
			uvs2[3] = new Vector2 (mRect.xMax, mRect.yMin);
		}
		else
		{
			for (int i = 0; i < 4; i++) uvs2[i] = Vector2.zero;
		}

		Color inColor = color;
		// Panel alpha is folded in here, so one color serves every vertex of the mesh.
		inColor.a *= mPanel.alpha;
		Color32 inCol = premultipliedAlpha ? NGUITools.ApplyPMA(inColor) : inColor;

		// Nine cells, or eight when the center is skipped, each adding one quad: 36 or 32 entries
		// per buffer.
		for (int x = 0; x < 3; ++x)
		{
			int x2 = x + 1;

			for (int y = 0; y < 3; ++y)
			{
				if (!mFillCenter && x == 1 && y == 1) continue;

				int y2 = y + 1;

				// Each quad goes corner by corner as (x2,y), (x2,y2), (x,y2), (x,y), and UVs
				// follow the same order.
				verts.Add(new Vector3(xys[x2].x, xys[y].y, 0f));
				verts.Add(new Vector3(xys[x2].x, xys[y2].y, 0f));
				verts.Add(new Vector3(xys[x].x, xys[y2].y, 0f));
				verts.Add(new Vector3(xys[x].x, xys[y].y, 0f));

				uvs.Add(new Vector2(uvs2[x2].x, uvs2[y].y));
				uvs.Add(new Vector2(uvs2[x2].x, uvs2[y2].y));
				uvs.Add(new Vector2(uvs2[x].x, uvs2[y2].y));
				uvs.Add(new Vector2(uvs2[x].x, uvs2[y].y));

				cols.Add(inCol); cols.Add(inCol); cols.Add(inCol); cols.Add(inCol);
			}
		}
	}

	/// <summary>
	/// Adjust the specified quad's vertices and draw it.
	/// </summary>

	protected bool AdjustRadial (Vector2[] xy, Vector2[] uv, float fill, bool invert)
	{
		// False tells the caller to draw nothing; near-zero fill is treated as empty.
		if (fill < 0.001f) return false;
		// A full, non-inverted fill returns true with the quad left untouched.
		if (!invert && fill > 0.999f) return true;

		float val = Mathf.Clamp01(fill);
		// Fill becomes an angle in 0..π/2, measured from the opposite side unless inverted.
		if (!invert) val = 1f - val;
		val *= 0.5f * Mathf.PI;
		float cos = Mathf.Cos(val);
		float sin = Mathf.Sin(val);

		// The larger of cos and sin is scaled to 1, projecting the angle onto the square's edge.
		// Example: fill 0.25, not inverted, gives 67.5°, cos 0.383 and sin 0.924, so cos becomes
		// 0.414 and xy[0].y and xy[3].y move 41.4% from xy[2] toward xy[0].
		if (sin > cos)
		{
			cos *= 1f / sin;
			sin = 1f;

			if (!invert)
			{
				xy[0].y = Mathf.Lerp(xy[2].y, xy[0].y, cos);
				xy[3].y = xy[0].y;

				uv[0].y = Mathf.Lerp(uv[2].y, uv[0].y, cos);
				uv[3].y = uv[0].y;
			}
		}
		else if (cos > sin)
		{
			sin *= 1f / cos;
			cos = 1f;

			if (invert)
			{
				xy[0].x = Mathf.Lerp(xy[2].x, xy[0].x, sin);
				xy[1].x = xy[0].x;

				uv[0].x = Mathf.Lerp(uv[2].x, uv[0].x, sin);
				uv[1].x = uv[0].x;
			}
		}
		else
		{
			sin = 1f;
			cos = 1f;
		}

		// The remaining cut corner is moved along the other axis by the normalized value.
		if (invert)
		{
			xy[1].y = Mathf.Lerp(xy[2].y, xy[0].y, cos);
			uv[1].y = Mathf.Lerp(uv[2].y, uv[0].y, cos);
		}
		else
		{
			xy[3].x = Mathf.Lerp(xy[2].x, xy[0].x, sin);
			uv[3].x = Mathf.Lerp(uv[2].x, uv[0].x, sin);
		}
		return true;
	}

	/// <summary>
	/// Rotate the specified quad's vertices.
	/// </summary>

	private void Rotate (Vector2[] v, int offset)
	{
		// Each pass shifts every vertex one index forward and swaps its x and y; an offset of 0
		// leaves the array unchanged.
		for (int i = 0; i < offset; ++i)
		{
			var temp = new Vector2(v[3].x, v[3].y);
			v[3].x = v[2].y;
			v[3].y = v[2].x;

			v[2].x = v[1].y;
			v[2].y = v[1].x;

			v[1].x = v[0].y;
			v[1].y = v[0].x;

			v[0].x = temp.y;
			v[0].y = temp.x;
		}
	}

	/// <summary>
	/// Filled sprite fill function.
	/// </summary>

	private void FilledFill (BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols)
	{
		float fx0 = 0f;
		float fy0 = 0f;
		float fx1 = 1f;
		float fy1 = -1f;

		var left = mRect.xMin;
		var bottom = mRect.yMin;
		var right = mRect.xMax;
		var top = mRect.yMax;
		// Linear fills shrink the quad's position and its UV rect by the same fraction. Example:
		// Horizontal at 0.25 sets fx1 to 0.25 and right to left plus a quarter of the width.
		if (mFillDirection == UISprite.FillDirection.Horizontal || mFillDirection == UISprite.FillDirection.Vertical)
		{
			var hh = (right - left) * mFillAmount;
			var vv = (top - bottom) * mFillAmount;

			if (fillDirection == UISprite.FillDirection.Horizontal)
			{
				// Inverted horizontal keeps the right part.
				if (mInvert)
				{
					fx0 = 1f - mFillAmount;
					left = right - hh;
				}
				else
				{
					fx1 *= mFillAmount;
					right = left + hh;
				}
			}
			else if (fillDirection == UISprite.FillDirection.Vertical)
			{
				// Inverted vertical keeps the top part; otherwise the bottom part is kept.
				if (mInvert)
				{
					fy1 *= mFillAmount;
					bottom = top - vv;
				}
				else
				{
					fy0 = -(1f - mFillAmount);
					top = bottom + vv;
				}
			}
		}

		Vector2[] xy = new Vector2[4];
		Vector2[] uv = new Vector2[4];

		// xy[0] is the top-right corner and xy[2] the bottom-left; the radial code maps its unit
		// quads between these two.
		xy[0] = new Vector2(fx1, fy0);
		xy[1] = new Vector2(fx1, fy1);
		xy[2] = new Vector2(fx0, fy1);
		xy[3] = new Vector2(fx0, fy0);

		uv[0] = new Vector2(right, top);
		uv[1] = new Vector2(right, bottom);
		uv[2] = new Vector2(left, bottom);
		uv[3] = new Vector2(left, top);

		Color color = this.color;
		color.a *= mPanel.alpha;
		Color32 col = premultipliedAlpha ? NGUITools.ApplyPMA(color) : color;

		if (fillDirection == UISprite.FillDirection.Radial90)
		{
			// A quarter-turn sweep needs only this one adjusted quad, then falls through to the
			// shared emit loop.
			if (!AdjustRadial(xy, uv, mFillAmount, mInvert)) return;
		}
		else if (fillDirection == UISprite.FillDirection.Radial180)
		{
			Vector2[] oxy = new Vector2[4];
			Vector2[] ouv = new Vector2[4];

			// Two halves; each unit quad is rotated and squeezed into half the height before being
			// cut.
			for (int side = 0; side < 2; ++side)
			{
				oxy[0] = new Vector2(0f, 0f);
				oxy[1] = new Vector2(0f, 1f);
				oxy[2] = new Vector2(1f, 1f);
				oxy[3] = new Vector2(1f, 0f);

				ouv[0] = new Vector2(0f, 0f);
				ouv[1] = new Vector2(0f, 1f);
				ouv[2] = new Vector2(1f, 1f);
				ouv[3] = new Vector2(1f, 0f);

				if (mInvert)
				{
					if (side > 0)
					{
						Rotate(oxy, side);
						Rotate(ouv, side);
					}
				}
				else if (side < 1)
				{
					Rotate(oxy, 1 - side);
					Rotate(ouv, 1 - side);
				}

				float from, to;

				// The y range is reversed between sides, and inversion swaps which side gets which
				// half.
				if (side == 1)
				{
					from = mInvert ? 0.5f : 1f;
					to = mInvert ? 1f : 0.5f;
				}
				else
				{
					from = mInvert ? 1f : 0.5f;
					to = mInvert ? 0.5f : 1f;
				}

				oxy[1].y = Mathf.Lerp(from, to, oxy[1].y);
				oxy[2].y = Mathf.Lerp(from, to, oxy[2].y);
				ouv[1].y = Mathf.Lerp(from, to, ouv[1].y);
				ouv[2].y = Mathf.Lerp(from, to, ouv[2].y);

				// Side 0 handles fill 0..0.5 and side 1 handles 0.5..1. Example: fill 0.75 gives
				// 1.5 and 0.5, so side 0 is whole and side 1 is half cut.
				float amount = mFillAmount * 2f - side;
				bool odd = (side % 2) == 1;

				// Odd and even segments are cut from opposite directions.
				if (AdjustRadial(oxy, ouv, amount, !odd))
				{
					if (mInvert) odd = !odd;

					for (int n = 0; n < 4; ++n)
					{
						// Output order reverses for even segments, and inversion flips that
						// choice, because Rotate swaps x and y and so mirrors the quad.
						int i = odd ? n : 3 - n;
						// Unit-space coordinates are mapped into the widget quad and its UV rect.
						float vx = Mathf.Lerp(xy[0].x, xy[2].x, oxy[i].x);
						float vy = Mathf.Lerp(xy[0].y, xy[2].y, oxy[i].y);
						float ux = Mathf.Lerp(uv[0].x, uv[2].x, ouv[i].x);
						float uy = Mathf.Lerp(uv[0].y, uv[2].y, ouv[i].y);

						verts.Add(new Vector3(vx, vy, 0f));
						uvs.Add(new Vector2(ux, uy));
						cols.Add(col);
					}
				}
			}
			return;
		}
		else if (fillDirection == UISprite.FillDirection.Radial360)
		{
			// Each group of four is read below as x0, x1, y0, y1 of one quarter of the unit
			// square; corner 0 reads 0.5, 1, 0, 0.5.
			float[] matrix = new float[] { 0.5f,1f,0f,0.5f, 0.5f,1f,0.5f,1f, 0f,0.5f,0.5f,1f, 0f,0.5f,0f,0.5f };

			Vector2[] oxy = new Vector2[4];
			Vector2[] ouv = new Vector2[4];

			for (int corner = 0; corner < 4; ++corner)
			{
				oxy[0] = new Vector2(0f, 0f);
				oxy[1] = new Vector2(0f, 1f);
				oxy[2] = new Vector2(1f, 1f);
				oxy[3] = new Vector2(1f, 0f);

				ouv[0] = new Vector2(0f, 0f);
				ouv[1] = new Vector2(0f, 1f);
				ouv[2] = new Vector2(1f, 1f);
				ouv[3] = new Vector2(1f, 0f);

				if (mInvert)
				{
					if (corner > 0)
					{
						Rotate(oxy, corner);
						Rotate(ouv, corner);
					}
				}
				else if (corner < 3)
				{
					Rotate(oxy, 3 - corner);
					Rotate(ouv, 3 - corner);
				}

				for (int i = 0; i < 4; ++i)
				{
					// Inverted fills read the groups in reverse, so the sweep runs the other way
					// around.
					int index = mInvert ? (3 - corner) * 4 : corner * 4;

					float x0 = matrix[index];
					float x1 = matrix[index + 1];
					float y0 = matrix[index + 2];
					float y1 = matrix[index + 3];

					oxy[i].x = Mathf.Lerp(x0, x1, oxy[i].x);
					oxy[i].y = Mathf.Lerp(y0, y1, oxy[i].y);
					ouv[i].x = Mathf.Lerp(x0, x1, ouv[i].x);
					ouv[i].y = Mathf.Lerp(y0, y1, ouv[i].y);
				}

				// Example: fill 0.6 gives corner amounts 2.4, 1.4, 0.4 and -0.6, so two quarters
				// are whole, one is partial and the last is dropped.
				float amount = mFillAmount * 4f - corner;
				bool odd = (corner % 2) == 1;

				if (AdjustRadial(oxy, ouv, amount, !odd))
				{
					if (mInvert) odd = !odd;

					for (int n = 0; n < 4; ++n)
					{
						int i = odd ? n : 3 - n;
						float vx = Mathf.Lerp(xy[0].x, xy[2].x, oxy[i].x);
						float vy = Mathf.Lerp(xy[0].y, xy[2].y, oxy[i].y);
						float ux = Mathf.Lerp(uv[0].x, uv[2].x, ouv[i].x);
						float uy = Mathf.Lerp(uv[0].y, uv[2].y, ouv[i].y);

						verts.Add(new Vector3(vx, vy, 0f));
						uvs.Add(new Vector2(ux, uy));
						cols.Add(col);
					}
				}
			}
			return;
		}

		// Linear fills emit their single quad here; Vector2 positions widen to Vector3 with z = 0.
		for (int i = 0; i < 4; ++i) { verts.Add(xy[i]); uvs.Add(uv[i]); cols.Add(col); }
	}

	/// <summary>
	/// Tiled sprite fill function.
	/// </summary>

	private void TiledFill (BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols)
	{
		// Without a material texture, nothing is emitted.
		Texture tex = material.mainTexture;
		if (tex == null) return;

		Vector2 size = cachedTransform.localScale;
		// Tile size as a fraction of the widget. Example: a 64-pixel rect on a 256 scale gives
		// 0.25, so 4 columns.
		float width  = Mathf.Abs(mRect.width / size.x);
		float height = Mathf.Abs(mRect.height / size.y);

		// Tiny tiles are forced to 0.01, which caps the grid at about 100 by 100 quads.
		if (width * height < 0.0001f)
		{
			Debug.LogWarning("The tiled texture (" + NGUITools.GetHierarchy(gameObject) + ") is too small.\nConsider using a bigger one.");
			width = 0.01f;
			height = 0.01f;
		}

		// UVs are normalized by the texture's pixel size.
		Vector2 uv0 = new Vector2(mRect.xMin / tex.width, mRect.yMin / tex.height);
		Vector2 uv1 = new Vector2(mRect.xMax / tex.width, mRect.yMax / tex.height);
		Vector2 uv = uv1;

		Color color = this.color;
		color.a *= mPanel.alpha;
		Color32 col = premultipliedAlpha ? NGUITools.ApplyPMA(color) : color;

        // tiling texture
        for (float ty = 0f; ty < 1f; ty += height)
        {
            // Each row starts with a full-width UV, since the previous row's last column may have
            // clipped uv.x.
            uv.x = uv1.x;
            float y2 = ty + height;
            // The last row is clipped at 1 and its UV is shortened in proportion.
            if (y2 > 1f)
            {
                uv.y = uv0.y + (uv1.y - uv0.y) * (1f - ty) / (y2 - ty);
                y2 = 1f;
            }

            for (float tx = 0f; tx < 1f; tx += width)
            {
                float x2 = tx + width;
                // Example: width 0.3 puts the last tile at 0.9, where only 0.1 of 0.3 fits, so
                // uv.x covers one third of the tile's UV span.
                if (x2 > 1f)
                {
                    uv.x = uv0.x + (uv1.x - uv0.x) * (1f - tx) / (x2 - tx);
                    x2 = 1f;
                }
                
                {
                    verts.Add(new Vector3(x2, -ty, 0f));
                    verts.Add(new Vector3(x2, -y2, 0f));
                    verts.Add(new Vector3(tx, -y2, 0f));
                    verts.Add(new Vector3(tx, -ty, 0f));

				    // V coordinates are written as 1 minus the value.
				    uvs.Add(new Vector2(uv.x, 1f - uv0.y));
				    uvs.Add(new Vector2(uv.x, 1f - uv.y));
				    uvs.Add(new Vector2(uv0.x, 1f - uv.y));
				    uvs.Add(new Vector2(uv0.x, 1f - uv0.y));
                }
                
                cols.Add(col); cols.Add(col); cols.Add(col); cols.Add(col);
            }
        }
	}



	/// <summary>
	/// Cropped sprite fill function.
	/// </summary>

	private void CroppedFill (BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols)
	{
		float fx0 = 0f;
		float fy0 = 0f;
		float fx1 = 1f;
		float fy1 = -1f;

		float left = mRect.xMin;
		float bottom = mRect.yMin;
		float right = mRect.xMax;
		float top = mRect.yMax;

		float deltaWidth = right - left;
		float deltaHeight = top - bottom;

		// Offset and size are fractions of the full rect. Example: a 0..100 rect with offset 0.25
		// and size 0.5 samples 25..75.
		left += deltaWidth * mCropOffset.x;
		bottom += deltaHeight * mCropOffset.y;

		right = left + deltaWidth * mCropSize.x;
		top = bottom + deltaHeight * mCropSize.y;

		Vector2[] xy = new Vector2[4];
		Vector2[] uv = new Vector2[4];

		// The quad always covers the whole widget; only the sampled UV area changes.
		xy[0] = new Vector2(fx1, fy0);
		xy[1] = new Vector2(fx1, fy1);
		xy[2] = new Vector2(fx0, fy1);
		xy[3] = new Vector2(fx0, fy0);

		uv[0] = new Vector2(right, top);
		uv[1] = new Vector2(right, bottom);
		uv[2] = new Vector2(left, bottom);
		uv[3] = new Vector2(left, top);

		Color color = this.color;
		color.a *= mPanel.alpha;
		Color32 col = premultipliedAlpha ? NGUITools.ApplyPMA(color) : color;

        for (int i = 0; i < 4; ++i) { verts.Add(xy[i]); uvs.Add(uv[i]); cols.Add(col); }
	}

	/// <summary>
	/// Circle sprite fill function.
	/// </summary>

	private void CircleFill (BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols)
	{
		var left = mRect.xMin;
		var bottom = mRect.yMin;
		var right = mRect.xMax;
		var top = mRect.yMax;

		float deltaWidth = right - left;
		float deltaHeight = top - bottom;
		// The segment count also sets the array size, plus one slot to repeat the first point.
		int segment = (int)mCirclePrecision;
		float perSegment = segment;

		Vector3[] xys = new Vector3[segment + 1];
		Vector2[] uvs2 = new Vector2[segment + 1];

		// A negative full turn; each point i sits at angle -2π·i/segment on a circle of radius 0.5
		// centered at (0.5, -0.5).
		float radius = -Mathf.PI * 2;
		xys[0] = new Vector3(1f, -0.5f);
		uvs2[0] = new Vector2(right, bottom + (deltaHeight * 0.5f));
		float deltaAngle;

		for (int i = 1; i < segment; ++i)
		{
			deltaAngle = i / perSegment;
			float angle = radius * deltaAngle;

			float vertX = (Mathf.Cos(angle) * 0.5f) + 0.5f;
			float vertY = (Mathf.Sin(angle) * 0.5f) - 0.5f;

			xys[i] = new Vector3(vertX, vertY);
			// UVs map the same unit-circle position into mRect, with y measured down from top.
			uvs2[i] = new Vector2(left + (deltaWidth * vertX), top + (deltaHeight * vertY));
		}
		// Closing the ring lets the emit loop read index i + 2 on its last pass.
		xys[segment] = xys[0];
		uvs2[segment] = uvs2[0];

		Color color = this.color;
		color.a *= mPanel.alpha;
		Color32 col = premultipliedAlpha ? NGUITools.ApplyPMA(color) : color;
		Vector3 center = new Vector3 (0.5f, -0.5f);
		Vector2 center2 = new Vector2 (left + deltaWidth * 0.5f, bottom + deltaHeight * 0.5f);

		// Relies on an even segment count: stepping i by 2 makes i + 2 end exactly at the closing
		// point. Each pass adds a four-vertex quad made of the center and three rim points, so 8
		// segments give 4 quads.
		for (int i = 0; i < segment; i += 2)
		{
			Vector3 vert0 = xys[i];
			Vector3 vert1 = xys[i + 1];
			Vector3 vert2 = xys[i + 2];

			Vector2 uv0 = uvs2[i];
			Vector2 uv1 = uvs2[i + 1];
			Vector2 uv2 = uvs2[i + 2];

			verts.Add(center);
			uvs.Add(center2);
			cols.Add(col);

			verts.Add(vert0);
			uvs.Add(uv0);
			cols.Add(col);

			verts.Add(vert1);
			uvs.Add(uv1);
			cols.Add(col);

			verts.Add(vert2);
			uvs.Add(uv2);
			cols.Add(col);
		}
	}
}

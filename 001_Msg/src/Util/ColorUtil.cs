/*
 * Converts between element attributes, packed hex integers, hex strings and Unity colors. The
 * attribute lookups return fixed tints and fall back to white. The ToHex methods pack a Color32's
 * bytes into a uint in three byte orders, and the FromHex methods unpack them; the string parser
 * goes through the RGB path.
 */
using UnityEngine;

using System;

namespace Util
{
	public static class ColorUtil
	{
		/// <summary>
		/// Maps the four elements to opaque UI tints; None, All, Counter and Random fall back to
		/// white.
		/// </summary>
		public static UnityEngine.Color GetUIColor(AttrType attribution)
		{
			var result = UnityEngine.Color.white;
			switch (attribution)
			{
			case AttrType.Earth:
				result = EarthInUI;
				break;
			case AttrType.Fire:
				result = FireInUI;
				break;
			case AttrType.Air:
				result = AirInUI;
				break;
			case AttrType.Water:
				result = WaterInUI;
				break;

			default:
				break;
			}

			return result;
		}

		/// <summary>
		/// Same mapping, but the tints have alpha 130, which is about 0.51 once Color32 converts to
		/// Color.
		/// </summary>
		public static UnityEngine.Color Get3DColor(AttrType attribution)
		{
			var result = UnityEngine.Color.white;
			switch (attribution)
			{
			case AttrType.Earth:
				result = EarthIn3D;
				break;
			case AttrType.Fire:
				result = FireIn3D;
				break;
			case AttrType.Air:
				result = AirIn3D;
				break;
			case AttrType.Water:
				result = WaterIn3D;
				break;

			default:
				break;
			}

			return result;
		}

		public static uint ToHexARGB(UnityEngine.Color32 color)
		{
			// Packs as AARRGGBB, so opaque red (255,0,0,255) gives 0xFFFF0000; shifting alpha into
			// the top bit yields a negative int, and the uint cast keeps the same bits.
			return (uint)((color.a << 24) | (color.r << 16) | (color.g << 8) | (color.b));
		}

		public static uint ToHexRGBA(UnityEngine.Color32 color)
		{
			// Packs as RRGGBBAA, so opaque red gives 0xFF0000FF.
			return (uint)((color.r << 24) | (color.g << 16) | (color.b << 8) | (color.a));
		}

		public static uint ToHexRGB(UnityEngine.Color32 color)
		{
			return (uint)((color.r << 16) | (color.g << 8) | (color.b));
		}

		public static UnityEngine.Color32 FromHexARGB(uint hex)
		{
			var a = (byte)((hex >> 24) & ColorUtil.FF);
			var r = (byte)((hex >> 16) & ColorUtil.FF);
			var g = (byte)((hex >> 8) & ColorUtil.FF);
			var b = (byte)((hex) & ColorUtil.FF);

			return new UnityEngine.Color32(r, g, b, a);
		}

		public static UnityEngine.Color32 FromHexRGB(uint hex)
		{
			// The top byte is ignored and alpha is forced to 255.
			var a = (byte)(255);
			var r = (byte)((hex >> 16) & ColorUtil.FF);
			var g = (byte)((hex >> 8) & ColorUtil.FF);
			var b = (byte)((hex) & ColorUtil.FF);

			return new UnityEngine.Color32(r, g, b, a);
		}

		public static UnityEngine.Color32 FromHexRGBA(uint hex)
		{
			var a = (byte)((hex >> 24) & ColorUtil.FF);
			var r = (byte)((hex >> 16) & ColorUtil.FF);
			var g = (byte)((hex >> 8) & ColorUtil.FF);
			var b = (byte)((hex) & ColorUtil.FF);
			// The names follow ARGB, but passing them as (a, r, g, b) to Color32's (r, g, b, a)
			// constructor sends the top byte to red and the low byte to alpha, matching
			// ToHexRGBA's RRGGBBAA; for example, 0xFF0000FF gives opaque red.
			var color = new UnityEngine.Color32(a, r, g, b);

			return color;
		}

		public static UnityEngine.Color32 FromHex(string hexString)
		{
			// Only the lowercase "0x" and "#" prefixes are stripped; "0X" stays, so parsing fails
			// and the result is white.
			if (hexString.StartsWith("0x"))
			{
				hexString = hexString.Substring(2);
			}
			else if (hexString.StartsWith("#"))
			{
				hexString = hexString.Substring(1);
			}

			uint hex;
			if (uint.TryParse(hexString, System.Globalization.NumberStyles.HexNumber, null, out hex))
			{
				// Every string is read as RGB, so the 8-digit "#80FF0000" drops its top byte and
				// yields opaque red.
				return FromHexRGB(hex);
			}
			else
			{
				return UnityEngine.Color.white;
			}
		}

		public const uint FF = 255;

		/// <summary>
		/// Color32 bytes become Color floats divided by 255, so 229 is stored as about 0.898.
		/// </summary>
		public static readonly UnityEngine.Color UpValueColor = new Color32(58, 195, 229, 255);
		public static readonly UnityEngine.Color DownValueColor = new Color32(229, 58, 58, 255);

		public static readonly UnityEngine.Color EarthInUI = new Color32(255, 234, 0, 255);
		public static readonly UnityEngine.Color FireInUI = new Color32(255, 66, 66, 255);
		public static readonly UnityEngine.Color AirInUI = new Color32(112, 207, 0, 255);
		public static readonly UnityEngine.Color WaterInUI = new Color32(24, 188, 245, 255);

		public static readonly UnityEngine.Color EarthIn3D = new Color32(255, 212, 0, 130);
		public static readonly UnityEngine.Color FireIn3D = new Color32(255, 49, 0, 130);
		public static readonly UnityEngine.Color AirIn3D = new Color32(52, 255, 67, 130);
		public static readonly UnityEngine.Color WaterIn3D = new Color32(19, 26, 255, 130);
	}//class ColorUtil
}

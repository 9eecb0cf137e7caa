/*
 * Static helpers for NGUI-based Unity UI hierarchies, sharing no state between calls. Several walk
 * a GameObject's transform children recursively to shift widget depth, tint widgets or set layers.
 * Path lookup in FindChild descends one slash-separated segment per call, and the GetChild
 * overloads wrap it, logging a warning on a miss unless told the child is dispensable. The rest
 * instantiate prefabs, blink colors with a tween, toggle buttons and children, and offset a
 * panel's clip range.
 */
using System;
using UnityEngine;

namespace Util
{
	public class GameObjectUtil
	{
		
		private void Start ()
		{
		
		}
		
		private void Update ()
		{

		}

		/// <summary>
		/// Only descendants of obj are changed, not obj itself; e.g. a child at depth 3 with depth
		/// 10 ends at 13.
		/// </summary>
		public static void AddDepth(GameObject obj , int depth)
		{
			for(int i = 0 ; i < obj.transform.childCount ; i++)
			{
				GameObject go = obj.transform.GetChild(i).gameObject;
				
				if( go.GetComponent<UIWidget>() != null )
				{
					go.GetComponent<UIWidget>().depth += depth;
				}
				
				if( go.transform.childCount > 0 )
				{
					GameObjectUtil.AddDepth( go , depth );
				}
			}
		}
		
		/// <summary>
		/// obj itself is tinted first, then the loop tints each child and recurses into any child
		/// that has children of its own.
		/// </summary>
		public static void SetColor( GameObject obj , Color color )
		{
			if( obj.GetComponent<UILabel>() != null )
			{
				obj.GetComponent<UILabel>().color = color;
			}
			
			if( obj.GetComponent<UISprite>() != null )
			{
				obj.GetComponent<UISprite>().color = color;
			}
			
			if( obj.GetComponent<UITexture>() != null )
			{
				obj.GetComponent<UITexture>().color = color;
			}


			
			for(int i = 0 ; i < obj.transform.childCount ; i++)
			{
				GameObject go = obj.transform.GetChild(i).gameObject;
				
				if( go.GetComponent<UILabel>() != null )
				{
					go.GetComponent<UILabel>().color = color;
				}
				
				if( go.GetComponent<UISprite>() != null )
				{
					go.GetComponent<UISprite>().color = color;
				}
				
				if( go.GetComponent<UITexture>() != null )
				{
					go.GetComponent<UITexture>().color = color;
				}
				
				if( go.transform.childCount > 0 )
				{
					GameObjectUtil.SetColor( go , color );
				}
			}
		}

		/// <summary>
		/// A missing child logs a warning through GetChild and leaves text unchanged; a found child
		/// is assumed to carry a UILabel.
		/// </summary>
		public static void SetLabelText( string stext , string name , GameObject parent )
		{
			GameObject obj = GameObjectUtil.GetChild(parent, name);
			
			if(obj != null )
			{
				obj.GetComponent<UILabel>().text = stext;
			}
		}
		
		public static GameObject InstantiatePrefab( GameObject parent , GameObject prefab )
		{
			GameObject obj = NGUITools.AddChild(parent, prefab);
			
			// A UIPanel on the new instance survives only when the prefab itself has one.
			if(prefab.GetComponent<UIPanel>() == null)
			{
				UIPanel panel = obj.GetComponent<UIPanel>();
				
				if(panel != null)
				{
					UnityEngine.Object.Destroy(panel);
				}
			}
			// Gives the instance the prefab's exact name rather than the name instantiation
			// assigned.
			obj.name = prefab.name;
			return obj;
		}

		public static GameObject FindChild(GameObject go, string name)
		{
			if (go == null)
				return null;
			
			if (string.IsNullOrEmpty(name))
				return null;
			
			// For "A/B/C" this finds A under go and recurses with "B/C"; any missing segment, or
			// an empty one from a trailing slash, yields null.
			string[] splitedNames = name.Split('/');
			string childName = splitedNames[0];
			
			Transform child = go.transform.FindChild(childName);
			if (child != null && splitedNames.Length > 1)
			{
				name = name.Substring(childName.Length + 1);
				return FindChild(child.gameObject, name);
			}
			if (child == null)
				return null;
			
			return child.gameObject;
		}
		
		public static T GetComponent<T>(GameObject go) where T : Component
		{
			if (go == null)
				return null;
			
			return go.GetComponent<T>();
		}
		
		public static bool GetChild<T>(GameObject gameObject, string name, out T t) where T : Component
		{
			return GetChild<T>(gameObject, name, out t, false);
		}
		
		/// <summary>
		/// Passing dispensable as true suppresses the warning for lookups that may legitimately
		/// fail; the return value says whether the component was found.
		/// </summary>
		public static bool GetChild<T>(GameObject gameObject, string name, out T t, bool dispensable) where T : Component
		{
			t = GetComponent<T>(FindChild(gameObject, name));
			
			if (t == null && dispensable == false)
				Debug.LogWarning(typeof(T).Name + " \"" + name + "\" is not Exist");
			
			return t != null;
		}
		
		public static GameObject GetChild(GameObject gameObject, string name)
		{
			GameObject go;
			GetChild(gameObject, name, out go);
			return go;
		}
		
		public static bool GetChild(GameObject gameObject, string name, out GameObject go)
		{
			return GetChild(gameObject, name, out go, false);
		}
		
		public static bool GetChild(GameObject gameObject, string name, out GameObject go, bool dispensable)
		{
			
			go = FindChild(gameObject, name);
			
			if ((go == null) && (dispensable == false))
				Debug.LogWarning("GameObject \"" + name + "\" is not Exist");
			
			return go != null;
		}
		
		public static void RemoveChildAll( GameObject gameObject )
		{
			// Destroy takes effect at the end of the frame, so the children still appear under the
			// transform until then.
			for (int i = gameObject.transform.childCount - 1; 0 <= i; --i)
			{
				 UnityEngine.Object.Destroy( gameObject.transform.GetChild(i).gameObject);
			}
		}
		
		/// <summary>
		/// The parent keeps its own layer; only its descendants are changed.
		/// </summary>
		public static void SetLayerAllChild(GameObject parent, int layer)
		{
			for (int i = 0; parent.transform.childCount > i; i++)
			{
				parent.transform.GetChild(i).gameObject.layer = layer;
				
				if (parent.transform.GetChild(i).transform.childCount > 0)
					SetLayerAllChild(parent.transform.GetChild(i).gameObject, layer);
			}
		}
		
		/// <summary>
		/// Any type other than the four listed returns an empty string.
		/// </summary>
		public static string GetIconName( string type )
		{
			if( type == "GOLD")
			{
				return "thum_item_goldcharge01";
			}
			else if( type == "CASH" )
			{
				return "thum_item_sscharge01";
			}
			else if( type == "GC" )
			{
				return "thum_item_GC";
			}
			else if( type == "FP")
			{
				return "thum_item_fp";
			}
			
			return string.Empty;	
		}
		
		public static void MoveToTopPanel( GameObject panelObj )
		{
			float panelYpos = panelObj.transform.localPosition.y;
			
			// For example, a local y of -120 becomes 0, and the clip range's y drops by 120. This
			// offsets the move so the clip window keeps its place relative to the parent.
			panelObj.transform.localPosition -= new Vector3( 0 , panelYpos , 0 );
			panelObj.GetComponent<UIPanel>().clipRange += new Vector4(0 , panelYpos , 0 , 0);
		}

		/// <summary>
		/// UIButton takes precedence; if the object has neither button type, nothing happens.
		/// </summary>
		public static void SetEnableButton( bool benable , GameObject btn )
		{
			if( btn.GetComponent<UIButton>() != null )
			{
				btn.GetComponent<UIButton>().isEnabled = benable;
			}
			else if( btn.GetComponent<UIImageButton>() != null )
			{
				btn.GetComponent<UIImageButton>().isEnabled = benable;
			}
		}

		public static void SetColorBlink( GameObject go , Color color , float ftime , bool bEnable )
		{
			if( bEnable )
			{
				SetColor(go, color);


				if( go.GetComponent<TweenColor>()  == null )
				{
					// The tween runs from the current color to the same color with alpha 0,
					// ping-ponging with ftime per pass. It is only added when none exists, so
					// repeated calls don't stack tweens.
					TweenColor tc = TweenColor.Begin( go , ftime , new Color(color.r , color.g , color.b , 0f) );
					
					tc.style = UITweener.Style.PingPong;

				}
			}
			
			else
			{
				// Turning the blink off resets the color to opaque white and removes the tween.
				SetColor(go, new Color(1,1,1,1) );

				if( go.GetComponent<TweenColor>() != null )
				{
					 UnityEngine.Object.Destroy( go.GetComponent<TweenColor>() );
				}
			}
		}

		/// <summary>
		/// Only direct children are toggled; deeper descendants follow through Unity's active
		/// hierarchy.
		/// </summary>
		public static void ShowChildren( GameObject go , bool bShow )
		{
			for (int i = 0; go.transform.childCount > i; i++)
			{
				go.transform.GetChild(i).gameObject.SetActive( bShow );
			}
		}
    }
}

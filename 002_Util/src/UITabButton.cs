using UnityEngine;

/// <summary>
/// Simple script that makes it possible to check/uncheck something.
/// </summary>

[AddComponentMenu("NGUI/Interaction/UITabButton")]
public class UITabButton : MonoBehaviour
{
	public static UITabButton current;
	
	/// <summary>
	/// Object states.
	/// </summary>
	
	public GameObject normalObject;

	public GameObject hoverObject;

	public GameObject pressedObject;

	public GameObject selectedObject;

	public GameObject disabledObject;
		
	
	/// <summary>
	/// Callback triggered when the tab changes.
	/// </summary>
	
	public delegate void OnStateChange (bool state);

	/// <summary>
	/// The 'check' animation that should be played when the  value is set to 'true'.
	/// </summary>
	
	public Animation checkAnimation;

	/// <summary>
	/// Whether the tab's animations will be instant or will smoothly fade over time.
	/// </summary>
	
	public bool instantTween = false;

	/// <summary>
	/// Starting state of the checkbox.
	/// </summary>
	
	public bool startsChecked = true;

	/// <summary>
	/// The parent transform that groups the tabs as radio buttons.
	/// </summary>
	
	Transform mRadioButtonRoot;

	/// <summary>
	/// Whether it is possible to deselect something that's already been selected.
	/// </summary>
	
	public bool optionCanBeNone = false;

	/// <summary>
	/// Who to inform of the toggle's result.
	/// </summary>
	
	public GameObject eventReceiver;

	/// <summary>
	/// Function to call when the tab's state changes.
	/// </summary>
	
	public string functionName = "OnActivate";

	/// <summary>
	/// Callback triggered when the tab's state changes.
	/// </summary>
	
	public OnStateChange onStateChange;

	/// <summary>
	/// A serialized but hidden field that nothing in this class reads.
	/// </summary>
	[SerializeField][HideInInspector] private bool option = false;

	bool mIsSelected = true;
	bool mStarted = false;
	Transform mTrans;
	bool mChanged = false;

	/// <summary>
	/// Whether the tab shows as checked or unchecked.
	/// </summary>
	
	public bool isSelected
	{
		get 
		{
			return mIsSelected;
		}
		set
		{
			// Within a radio group, a selected tab cannot be deselected by assignment unless
			// optionCanBeNone is set; before Start, any value is taken.
			if (mRadioButtonRoot == null || value || optionCanBeNone || !mStarted)
				Set(value);
		}
	}

	void Awake()
	{
		mTrans = transform;
		// Every UITabButton under the same parent forms one radio group.
		mRadioButtonRoot = mTrans.parent;	// set parent as radio button group
		ActivateCurrentObject();
	}

	/// <summary>
	/// Remember the toggle's initial value.
	/// </summary>
	
	void Start ()
	{
		if ( eventReceiver == null )
		{
			eventReceiver = gameObject;
		}

		// The stored state is set to the opposite first, so the Set call below counts as a real
		// change and sends notifications for the starting state.
		mIsSelected = !startsChecked;
		mStarted = true;
		Set(startsChecked);
	}

	/// <summary>
	/// Check or uncheck the tab when clicked.
	/// </summary>
	
	void OnClick () 
	{
		if (enabled) 
		{
			isSelected = !isSelected;
		}
	}

	/// <summary>
	/// Set the checkbox state, optionally invoking the delegate.
	/// </summary>
	
	void Set (bool state)
	{
		if (!mStarted)
		{
			mIsSelected = state;
			// Before Start, an assigned state replaces startsChecked, so Start applies it with
			// notifications instead of the Inspector value.
			startsChecked = state;
			ActivateCurrentObject();
		}
		else if (mIsSelected != state)
		{
			// Uncheck all other tabs in this button group
			if (mRadioButtonRoot != null && state)
			{
				UITabButton[] options = mRadioButtonRoot.GetComponentsInChildren<UITabButton>(true);
				for (int i = 0, imax = options.Length; i < imax; ++i)
				{
					UITabButton cb = options[i];
					// GetComponentsInChildren also finds tabs in nested groups, so only siblings
					// that share this exact parent are cleared.
					if (cb != this && cb.mRadioButtonRoot == mRadioButtonRoot)
						cb.Set(false);
				}
			}

			// Remember the state and finish
			mIsSelected = state;
			ActivateCurrentObject();

			// Notify the listeners
			current = this;

			if (onStateChange != null)
				onStateChange(mIsSelected);

			if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
				eventReceiver.SendMessage(functionName, mIsSelected, SendMessageOptions.DontRequireReceiver);

			current = null;

			// Play the check animation when checked
			if (checkAnimation != null)
				ActiveAnimation.Play(checkAnimation, (state ? AnimationOrTween.Direction.Forward : AnimationOrTween.Direction.Reverse));
		}
	}

	#region NGUI interaction logic

	bool mIsOver = false;

	bool mPressed = false;


	/// <summary>
	/// Button events.
	/// </summary>

	void OnHover (bool isOver){ mIsOver = isOver; ActivateCurrentObject(); }

	void OnPress (bool pressed){ mPressed = pressed; ActivateCurrentObject(); }


	/// <summary>
	/// Whether the button is enabled or not.
	/// </summary>

	public bool isEnabled
	{
		get
		{
			Collider col = collider;
			return col && col.enabled;
		}
		set
		{
			Collider col = collider;
			
			if (!col)
			{
				return;
			}

			if ( col.enabled != value )
			{
				col.enabled = value;
				ActivateCurrentObject();
			}
		}
	}

	/// <summary>
	/// Which object should be currently active, it's set with SetActive
	/// </summary>
	private GameObject GetCurrentObject()
	{
		GameObject cur = null;

		// Priority: disabled, then selected, then pressed, then hover, then normal. A selected tab
		// therefore shows no press or hover look.
		if ( !isEnabled )
		{
			cur = disabledObject;
		}
		else if ( mIsSelected )
		{
			cur = selectedObject;
		}
		else if ( mPressed )
		{
			cur = pressedObject;
		}
		else if ( mIsOver )
		{
			cur = hoverObject;
		}
		else
		{
			cur = normalObject;
		}

		return cur;
	}

	private GameObject ActivateCurrentObject()
	{
		GameObject cur = GetCurrentObject();

		// Every state object stays active and the states cross-fade by alpha. Only the current one
		// fades to 1, over 0.15 seconds unless instantTween is set.
		float tweenTime = instantTween ? 0f : 0.15f;

		TweenAlphaBegin( normalObject , tweenTime , ((cur == normalObject) ? 1f : 0f) );
		TweenAlphaBegin( hoverObject  , tweenTime , ((cur == hoverObject ) ? 1f : 0f) );
		TweenAlphaBegin( pressedObject, tweenTime , ((cur == pressedObject) ? 1f : 0f) );
		TweenAlphaBegin( selectedObject,tweenTime , ((cur == selectedObject) ? 1f : 0f) );
		TweenAlphaBegin( disabledObject,tweenTime , ((cur == disabledObject) ? 1f : 0f) );

		if ( normalObject )	normalObject.SetActive(true);
		if ( hoverObject )	hoverObject.SetActive(true);
		if ( pressedObject )	pressedObject.SetActive(true);
		if ( selectedObject ) selectedObject.SetActive(true);
		if ( disabledObject ) disabledObject.SetActive(true);

		return cur;
	}

	private void TweenAlphaBegin( GameObject go , float duration , float alpha )
	{
		if ( !go )
			return;

		UIWidget[] widgets = go.GetComponentsInChildren<UIWidget>();
		foreach( UIWidget widget in widgets )
		{
			TweenAlpha.Begin( widget.cachedGameObject , duration , alpha );
		}
	}
	#endregion
}

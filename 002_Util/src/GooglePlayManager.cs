/*
 * Wraps calls into a Java plugin singleton through Unity's Android JNI bridge, behind a lazily
 * created component singleton. getInstance builds a host GameObject and adds this component on
 * first use. Every other method resolves the Java class named by strClassName, fetches its
 * getInstance object and invokes one Java method by name, disposing both references when done. The
 * board type constants give 1 for leaderboard and 2 for achievement as the nType of the submit and
 * show methods.
 */
using UnityEngine;

public class GooglePlayManager : MonoBehaviour {
	// single tone
	private static GooglePlayManager		instance = null;
	
	/// <summary>
	/// Host GameObject for the component; it is replaced together with instance whenever the
	/// singleton is rebuilt.
	/// </summary>
	private static GameObject 				container = null;
	
	public static GooglePlayManager getInstance(){
		// Unity's overloaded bool test treats a destroyed component as false, so a destroyed
		// singleton is rebuilt with a fresh container rather than returned.
		if(!instance){
			
			container			= new GameObject();
			container.name		= "GooglePlayManagerContainer";
			
			instance			= (container.AddComponent(typeof(GooglePlayManager)) as GooglePlayManager);
		}
		
		return instance;
	}
	
	/// <summary>
	/// Fully qualified Java class name; every wrapper below resolves the plugin by this string, so
	/// a rename on the Java side must be mirrored here.
	/// </summary>
	private static string		strClassName							= "com.ralratia.elunesaga.android.google.global.normal.GooglePlayServicePlugin";
	
	public static readonly int	BOARD_TYPE_LEADERBOARD					= 1;
	public static readonly int	BOARD_TYPE_ACHIEVEMENT					= 2;
		
	public static readonly string		ACHIEVEMENT_1_ID				= "YOUR_ACHIEVEMENT_1_ID";
	public static readonly string		ACHIEVEMENT_2_ID				= "YOUR_ACHIEVEMENT_2_ID";
	public static readonly string		ACHIEVEMENT_3_ID				= "YOUR_ACHIEVEMENT_3_ID";
	public static readonly string		ACHIEVEMENT_4_ID				= "YOUR_ACHIEVEMENT_4_ID";
	public static readonly string		ACHIEVEMENT_5_ID				= "YOUR_ACHIEVEMENT_5_ID";
	
	public static readonly string		LEADERBOARD_ID					= "YOUR_LEADERBOARD_ID";
	
	public int getGooglePlayServiceStatus() {
		// Starting value, replaced by the Java result whenever the call returns.
		int ret = -1;
		
		using(AndroidJavaClass androidJavaClass = new AndroidJavaClass(strClassName))
		{
			// Every wrapper repeats this pattern: the Java static getInstance supplies the plugin
			// object, and using disposes each JNI reference when the block ends.
			using(AndroidJavaObject androidJavaObject = androidJavaClass.CallStatic<AndroidJavaObject>("getInstance"))
			{
				ret = androidJavaObject.Call<int>("getGooglePlayServiceStatus");
			}
		}
		
		return ret;
	}
	
    public bool getGooglePlayServiceSigned()
    {
        bool bRet = false;

        using (AndroidJavaClass androidJavaClass = new AndroidJavaClass(strClassName))
        {
            using (AndroidJavaObject androidJavaObject = androidJavaClass.CallStatic<AndroidJavaObject>("getInstance"))
            {
                bRet = androidJavaObject.Call<bool>("getGooglePlayServiceSigned");
            }
        }
        
        return bRet;
    }
       	
    public void InitGooglePlayServiceActivity()
	{	
		using(AndroidJavaClass androidJavaClass = new AndroidJavaClass(strClassName))
		{
			using(AndroidJavaObject androidJavaObject = androidJavaClass.CallStatic<AndroidJavaObject>("getInstance"))
			{
				// The current Unity activity is read from UnityPlayer's static currentActivity and
				// passed to the plugin with null as the second argument.
				using(AndroidJavaClass	unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
				{	
					using(AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))	
					{
						androidJavaObject.Call("InitGooglePlayServiceActivity", activity, null);
					}
				}
			}
		}
	}
    
	public void setGooglePlayServiceConnect() {
		using(AndroidJavaClass androidJavaClass = new AndroidJavaClass(strClassName))
		{
			using(AndroidJavaObject androidJavaObject = androidJavaClass.CallStatic<AndroidJavaObject>("getInstance"))
			{
				androidJavaObject.Call("setGooglePlayServiceConnect");
			}
		}
	}
	
	public void setGooglePlayServiceDisconnect() {		
		using(AndroidJavaClass androidJavaClass = new AndroidJavaClass(strClassName))
		{
			using(AndroidJavaObject androidJavaObject = androidJavaClass.CallStatic<AndroidJavaObject>("getInstance"))
			{
				androidJavaObject.Call("setGooglePlayServiceDisconnect");
			}
		}
	}
    
    public void setGooglePlayServiceSignOut()
    {
        using (AndroidJavaClass androidJavaClass = new AndroidJavaClass(strClassName))
        {
            using (AndroidJavaObject androidJavaObject = androidJavaClass.CallStatic<AndroidJavaObject>("getInstance"))
            {
                androidJavaObject.Call("setGooglePlayServiceSignOut");
            }
        }
    }

	public void setGooglePlayServiceSubmit(int nType, string strID, long val) {
		using(AndroidJavaClass androidJavaClass = new AndroidJavaClass(strClassName))
		{
			using(AndroidJavaObject androidJavaObject = androidJavaClass.CallStatic<AndroidJavaObject>("getInstance"))
			{
				// Arguments are marshalled by their C# types, so nType goes as int, strID as
				// String and val as long; the Java method must accept (int, String, long).
				androidJavaObject.Call("setGooglePlayServiceSubmit", nType, strID, val);
			}
		}
	}
	
	public void showGooglePlayServiceBoard(int nType, string strID) {
		using(AndroidJavaClass androidJavaClass = new AndroidJavaClass(strClassName))
		{
			using(AndroidJavaObject androidJavaObject = androidJavaClass.CallStatic<AndroidJavaObject>("getInstance"))
			{
				// nType selects the board kind, BOARD_TYPE_LEADERBOARD (1) or
				// BOARD_TYPE_ACHIEVEMENT (2), and strID identifies which board to show.
				androidJavaObject.Call("showGooglePlayServiceBoard", nType, strID);
			}
		}		
	}

}

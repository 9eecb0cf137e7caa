/*
 * Names the Social, Sns, Inapp, Push and Promotion calls, numbered implicitly from 0 in order, and
 * two callback shapes that each report a Parameter and an Error.
 */
using UnityEngine;

namespace C2SModule
{
	public enum Api
	{
		Social_Initialize = 0,
		Social_Show,

		Sns_Session,
		Sns_Login,
		Sns_Logout,
		Sns_Unregister,
		Sns_User,
		Sns_Friends,
		Sns_Message,
		Sns_Post,
		Sns_Show,

		Inapp_Prepare,
		Inapp_Restore,
		Inapp_Purchase,
		Inapp_Finish,
		Inapp_Description,

		Push_Register,
		Push_Unregister,
		Push_Description,

		Promotion_Show,

		/// <summary>
		/// Values are implicit, so inserting a member above here renumbers every member after it.
		/// </summary>
		Inapp_Updated,

		Social_Cross,
		Sns_ChangeUser,
		Sns_ChangeIdentify,
		Inapp_CheckSubscription,
		Inapp_ShowProductListDialog,
	}

	public delegate void CompletionHandler(Parameter arg, Error error);
	public delegate void ResultDelegate(Api api, Parameter arg, Error error);
}

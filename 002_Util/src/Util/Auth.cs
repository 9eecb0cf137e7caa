/*
 * Keeps four per-device values in PlayerPrefs. Each value is loaded lazily into a static field on
 * first read and written through on change, followed by an immediate PlayerPrefs.Save. ID is
 * stored via ToBase64String and read back via FromBase64String. UID and DeviceID default to a new
 * upper-case GUID, and AuthToken defaults to a random positive integer.
 */
using UnityEngine;
using System;
using System.Security.Cryptography;
using Util;

namespace Util
{
    public static class Auth
    {
        const string c_ID = "ID";
        const string c_UID = "UID";
        const string c_AuthToken = "AuthToken";
        const string c_DeviceID = "DeviceID";

        static string s_ID = null;
        static string s_UID=null;
        static int? s_AuthToken;
        static string s_DeviceID=null;

        public static string ID
        {
            get
            {
                if (s_ID == null)
                {
                    s_ID = PlayerPrefs.GetString(c_ID, string.Empty).FromBase64String();
                }
                return s_ID;
            }
            set
            {
                if (s_ID == value) return;

                s_ID = value;
                PlayerPrefs.SetString(c_ID, s_ID.ToBase64String());
                PlayerPrefs.Save();
            }
        }

        public static string UID
        {
            get
            {
                if (s_UID == null)
                {
                    // When no UID is stored, the generated GUID is cached but not saved, so each
                    // run gets a fresh one until the setter stores a value.
                    s_UID = PlayerPrefs.GetString(c_UID, GetGUID());
                }
                return s_UID;
            }
            set
            {
                if (s_UID != value)
                {
                    s_UID = value;
                    PlayerPrefs.SetString(c_UID, s_UID);
                    PlayerPrefs.Save();
                }
            }
        }

        //인증용
        public static int AuthToken
        {
            get
            {
                if (s_AuthToken == null)
                {
                    // As with UID, a generated token is only cached and reaches PlayerPrefs only
                    // through the setter. After this line the field always holds a value.
                    s_AuthToken = PlayerPrefs.GetInt(c_AuthToken, NewAuthToken());
                }
                return s_AuthToken.HasValue? s_AuthToken.Value : 0;
            }
            set
            {
                if (s_AuthToken != value)
                {
                    s_AuthToken = value;
                    PlayerPrefs.SetInt(c_AuthToken, s_AuthToken.HasValue ? s_AuthToken.Value : 0);
                    PlayerPrefs.Save();
                }
            }
        }

        public static string DeviceID
        {
            get
            {
                if (s_DeviceID == null)
                {
                    // Unlike UID, a generated DeviceID is saved at once, so it stays the same
                    // across runs.
                    s_DeviceID = PlayerPrefs.GetString(c_DeviceID, GetGUID());
                    if (!PlayerPrefs.HasKey(c_DeviceID))
                    {
                        PlayerPrefs.SetString(c_DeviceID, s_DeviceID);
                        PlayerPrefs.Save();
                    }
                }
                return s_DeviceID;
            }
            set
            {
                if (s_DeviceID != value)
                {
                    s_DeviceID = value;
                    PlayerPrefs.SetString(c_DeviceID, s_DeviceID);
                    PlayerPrefs.Save();
                }
            }
        }

        public static string GetGUID()
        {
            return Guid.NewGuid().ToString().ToUpper();
        }

        static int NewAuthToken()
        {
            var bytes = new byte[4];
            new RNGCryptoServiceProvider().GetBytes(bytes);
            // Masking the sign bit keeps value in 0..int.MaxValue, and the modulo maps it to
            // 1..int.MaxValue-2. Example: 0 gives 1, and int.MaxValue gives 1 + 2 = 3.
            var value = BitConverter.ToInt32(bytes, 0) & int.MaxValue;
            return 1 + value % (int.MaxValue - 2);
        }
    }
}

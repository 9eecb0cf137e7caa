/*
 * Reads a flat XML document into public fields, treats a result_value of exactly 1 as success, and
 * offers two static lookups that turn device settings into short codes. The constructor streams
 * the XML once, remembering the last element name and storing each text node under it. Unknown
 * elements are ignored, and missing ones keep their empty or zero defaults. GetLGE turns the
 * system language into a two-letter language code, falling back to the native language string and
 * then to "en". GetMCC takes a numeric mobile country code, from GameManager's mccMode when it is
 * set away from Auto or else from the native bridge, and maps it to a two-letter country code or
 * an empty string.
 */
using System;
using System.IO;
using System.Xml;
using UnityEngine;

// [desc:아래와 같은 구조를 파싱한다.]
//	<mcc_result>
//		<conn_ip>192.168.0.171</conn_ip>
//		<date>20131230</date>
//		<time>185836</time>
//		<language>ko</language>
//		<result_value>1</result_value>
//		<result_msg>Success</result_msg>
//		<forum_url></forum_url>
//		<cloud_url>http://127.0.0.1/mcc/cloud/</cloud_url>
//		<cdn_url>http://127.0.0.1/mcc/cdn/</cdn_url>
//		<mcc></mcc>
//	</mcc_result>
public class CDS
{
	/// <summary>
	/// Stays 0 when the element is absent or not an integer, which makes isError true.
	/// </summary>
	public int result_value = 0;

	/// <summary>
	/// Text fields start as empty rather than null, so callers can read them even when the XML
	/// lacks the element.
	/// </summary>
	public string conn_ip = string.Empty;
	public string language = string.Empty;
	public string result_msg = string.Empty;
	public string cloud_url = string.Empty;
	public string cdn_url = string.Empty;

	public CDS(string xmlText)
	{
		// The StringReader feeds the reader from memory; malformed XML surfaces as an exception
		// from Read, thrown out of the constructor.
		XmlReader xmlReader = XmlReader.Create(new StringReader(xmlText));

		// Holds the most recently opened element name and is never cleared on end tags, so each
		// text node is filed under the last element start seen before it.
		string strKey = string.Empty;

		while (xmlReader.Read()) {
			switch (xmlReader.NodeType) {
			case XmlNodeType.Element:
				strKey = xmlReader.Name;
				break;
			// Only Text nodes are read; CDATA and whitespace nodes fall through the outer switch
			// without effect.
			case XmlNodeType.Text:
				switch (strKey) {
				case "conn_ip":
					conn_ip = xmlReader.Value;
					break;
				case "language":
					language = xmlReader.Value;
					break;
				case "result_value":
					// A value of "1" gives 1, while "abc" fails the parse and leaves result_value
					// at 0; if the element repeats, the last value wins.
					int.TryParse(xmlReader.Value, out result_value);
					break;
				case "result_msg":
					result_msg = xmlReader.Value;
					break;
				case "cloud_url":
					cloud_url = xmlReader.Value;
					// Normalizes to exactly one trailing slash so paths can be appended: "a/cloud"
					// becomes "a/cloud/", "a/cloud/" is left alone, and an empty value stays
					// empty.
					if (!string.IsNullOrEmpty(cloud_url) && !cloud_url.EndsWith("/")) {
						cloud_url += "/";
					}
                    break;
				case "cdn_url":
					cdn_url = xmlReader.Value;
					// Same trailing-slash rule as cloud_url.
					if (!string.IsNullOrEmpty(cdn_url) && !cdn_url.EndsWith("/")) {
						cdn_url += "/";
					}
					break;
				}
				break;
			}
		}
	}

    // 인스펙터에서 강제로 번역을 소스를 테스트 하기 위한 옵션. 인스펙터를 통해서 설정이 가능하기 때문에 다른곳에는 저장하지 않는다.
    public enum MccMode
    {
        Auto = 0, // 모바일 국가코드를 이용한다. [default]
        /// <summary>
        /// The non-Auto values equal cases in GetMCC's switch, so forcing KR (450) makes GetMCC
        /// return "KR", JP (440) "JP", CN (460) "CN" and US (311) "US".
        /// </summary>
        KR = 450,
        JP = 440,
        CN = 460,
        US = 311,
        /// <summary>
        /// -9999 has no case in GetMCC, so forcing this mode makes GetMCC return an empty string.
        /// </summary>
        NotUse = -9999, // 모바일 국가코드도 사용하지 않는다. (LGE 프로파일 적용)
    }

	public bool isSuccess
	{
		// Only exactly 1 counts as success; a 0 from a missing or unparsable value, or any other
		// number, does not.
		get { return (result_value == 1); }
	}

	public bool isError
	{
		// Always the negation of isSuccess, so exactly one of the two is true.
		get { return !(result_value == 1); }
	}

	public override string ToString()
	{
		// Doubled braces are escapes in string.Format and print as single literal braces around
		// the field list.
		return string.Format("MCC\n{{\n\tconn_ip = {0}\n\tlanguage = {1}\n\tresult_value = {2}\n\tresult_msg = {3}\n\tcloud_url = {4}\n\tcdn_url = {5}\n}}\n",
			conn_ip, language, result_value, result_msg, cloud_url, cdn_url);
	}

	public static string GetLGE()
	{
		// Each listed Unity language maps straight to its code; every other value, including
		// Unknown, goes to the default branch.
		switch (Application.systemLanguage)
		{
		case SystemLanguage.Korean: return "ko";
		case SystemLanguage.English: return "en";
		case SystemLanguage.Chinese: return "zh"; /// 과거 버전에 was의 accommodates.xml 에서 사용되는 필드이기 때문에 별도 작업 없이 ZH 로 유지한다.
		case SystemLanguage.Japanese: return "ja";
		case SystemLanguage.Spanish: return "es";
		case SystemLanguage.Portuguese: return "pt";
		case SystemLanguage.German: return "de";
		case SystemLanguage.French: return "fr";
        case SystemLanguage.Russian: return "ru";
	     case SystemLanguage.Vietnamese: return "vi";
		case SystemLanguage.Thai: return "th";
        case SystemLanguage.Indonesian: return "id";
        default:
            // 언어코드 중 말레이시아와 겹치는 값이 있다.
            {
                // Languages without a case above consult the native bridge, which is the only
                // route to "ms".
                string str = GameManager.appInfoBridge.getLanguage();
                if (!string.IsNullOrEmpty(str)) {
                    // Trimming and lowercasing lets " MS " match by equality and "Bahasa Melayu"
                    // match because it contains "melayu".
                    str = str.Trim().ToLower();
                    if(str == "ms" || str.Contains("melayu")) {
                        return "ms";
                    }
                }
                // A null, empty or any other bridge value falls back to "en".
                return "en";
            }
		}
	}


	public static string GetMCC()
	{
        // 모바일 국가값을 얻어온다.
        int iMobileCountryCode;
		// Any mccMode other than Auto overrides the device, and the cast takes the enum's number,
		// so KR gives 450. hasInstance is tested first so instance is read only when a GameManager
		// exists.
		if(ManagerBase<GameManager>.hasInstance && ManagerBase<GameManager>.instance.mccMode != MccMode.Auto)
		{
			iMobileCountryCode = (int)ManagerBase<GameManager>.instance.mccMode;
		}
		else
		{
	        // Without an override the native bridge's string is used; null becomes empty, and an
	        // empty or non-numeric string fails TryParse, leaving 0, which matches no case.
	        string strMcc = GameManager.appInfoBridge.getMobileCountryCode();
	        if (strMcc == null) {
	            strMcc = string.Empty;
	        }
	        // Trim lets " 450 " parse to 450, which the switch turns into "KR".
	        int.TryParse(strMcc.Trim(), out iMobileCountryCode);
		}

        // Maps the integer to a two-letter country code; negative cases are matched like any other
        // number.
        switch (iMobileCountryCode) {
        // ↓! 모바일 국가코드 국가별 매핑
        case 	414:		        return "MM";
        case	452:	            return "VN";
        case	454:	            return "HK";
        case	456:	            return "KH";
        case	457:	            return "LA";
        case	466:	            return "TW";
        case  	502:	            return "MY";
        case	510:	            return "ID";
        case	514:	            return "TL";
        case	515:	            return "PH";
        case    520:				return "TH";
        case	525:	            return "SG";
        case	528:	            return "BN";
        case    460:	            return "CN";
        case 	440:	            return "JP";
        case	450:                return "KR";
        case	402:	            return "BT";
        // 404 and 405 both yield "IN"; several results are shared, so a returned country code does
        // not identify a single input number.
        case	404:	            return "IN";
        case 	405:                return "IN";
        case	412:	            return "AF";
        case    413:				return "LK";
        case	421:	            return "YE";
        case	422:			    return "OM";
        case	424:	            return "AE";
        case	427:				return "QA";
        case 	429:	            return "NP";
        case	470:                return "BD";
        case	472:	            return "MV";
        case-3:		                return "TF";
        case-4:		                return "YT";
        case-5:		                return "MP";
        case-6:		                return "PN";
        case-7:		                return "GF";
        case	505:				return "AU";
        case	530:				return "NZ";
        case	536:				return "NR";
        case	537:                        return "PG";
        case	539:				return "TO";
        case	540:				return "SB";
        case	541:				return "VU";
        case	542:				return "FJ";
        case	544:				return "AS";
        case	545:				return "KI";
        case	546:				return "NC";
        case	547:				return "PF";
        case	548:				return "CK";
        case	549:				return "WS";
        case	550:				return "FM";
        case	551:				return "MH";
        case	552:				return "PW";
        case	553:				return "TV";
        case	555:				return "NU";
        case-1:				        return "CX";
        case-2:			            return "CC";
        case	467:				return "KP";
        case	455:                return "MO";
        case	202:	            return "GR";
        case	204:	            return "NL";
        case	206:	            return "BE";
        case	208:				return "FR";
        case	212:				return "XK";
        case	213:	            return "AD";
        case	214:	            return "ES";
        case	216:				return "HU";
        case	218:				return "BA";
        case	219:	            return "HR";
        case	220:	            return "RS";
        case	222:	            return "IT";
        case	225:				return "VA";
        case	226:	            return "RO";
        case	228:				return "CH";
        case	230:	            return "CZ";
        case	231:	            return "SK";
        case	232:	            return "AT";
        // 234 and 235 both yield "GB".
        case	234:	            return "GB";
        case	235:				return "GB";
        case	238:	            return "DK";
        case	240:	            return "SE";
        case	242:	            return "NO";
        case	244:				return "FI";
        case	246:				return "LT";
        case	247:				return "LV";
        case	248:	            return "EE";
        case	250:	            return "RU";
        case	255:				return "UA";
        case	257:				return "BY";
        case	259:				return "MD";
        case	260:				return "PL";
        case	262:	            return "DE";
        case	266:	            return "GI";
        case	268:				return "PT";
        case	270:				return "LU";
        case	272:	            return "IE";
        case			274:	    return "IS";
        case	276:	            return "AL";
        case	278:	            return "MT";
        case	280:				return "CY";
        case	282:				return "GE";
        case	283:				return "AM";
        case	284:				return "BG";
        case	286:	            return "TR";
        case	288:				return "FO";
        case	289:				return "GE";
        case	290:	            return "GL";
        case	292:				return "SM";
        case	293:				return "XK";
        case	294:			    return "MK";
        case	295:	            return "LI";
        case	297:	            return "ME";
        case	400:	            return "AZ";
        case	401:	            return "KZ";
        case	410:	            return "PK";
        case	415:			    return "LB";
        case	416:	            return "JO";
        case	417:	            return "SY";
        case	418:	            return "IQ";
        case	419:	            return "KW";
        case	420:	            return "SA";
        case	425:	            return "IL";
        case	426:	            return "BH";
        case	428:                return "MN";
        case	432:	            return "IR";
        case	434:		        return "UZ";
        case	436:	            return "TJ";
        case	437:	            return "KG";
        case	438:			    return "TM";
        case	602:	            return "EG";
        case	603:	            return "DZ";
        case	604:                return "MA";
        case	605:	            return "TN";
        case	606:			    return "LY";
        case	607:	            return "GM";
        case	608:	            return "SN";
        case	609:                return "MR";
        case	610:	            return "ML";
        case	611:	            return "GN";
        case	612:	            return "CI";
        case	613:	            return "BF";
        case	614:	            return "NE";
        case	615:				return "TG";
        case	616:	            return "BJ";
        case	617:	            return "MU";
        case	618:	            return "LR";
        case	619:	            return "SL";
        case	620:	            return "GH";
        case	621:	            return "NG";
        case	622:	            return "TD";
        case	623:			    return "CF";
        case	624:				return "CM";
        case	625:				return "CV";
        case	626:	            return "ST";
        case	627:	            return "GQ";
        case	628:	            return "GA";
        case	629:	            return "CG";
        case	630:	            return "CD";
        case	631:	            return "AO";
        case	632:	            return "GW";
        case	633:	            return "SC";
        case	634:	            return "SD";
        case	635:	            return "RW";
        case	636:	            return "ET";
        case	637:	            return "SO";
        case	638:	            return "DJ";
        case	639:	            return "KE";
        case	640:	            return "TZ";
        case	641:	            return "UG";
        case	642:	            return "BI";
        case	643:	            return "MZ";
        case	645:	            return "ZM";
        case	646:	            return "MG";
        case	647:	            return "RE";
        case	648:	            return "ZW";
        case	649:	            return "NA";
        case	650:		        return "MW";
        case	651:	            return "LS";
        case	652:	            return "BW";
        case	653:	            return "SZ";
        case	654:	            return "KM";
        case	655:		        return "ZA";
        case	657:				return "ER";
        case	659:		        return "SS";
        case	702:	            return "BZ";
        case	704:	            return "GT";
        case	706:				return "SV";
        case	708:	            return "HN";
        case	710:	            return "NI";
        case	712:				return "CR";
        case	714:				return "PA";
        case	716:	            return "PE";
        case	722:				return "AR";
        case	724:	            return "BR";
        case	730:	            return "CL";
        case 	732:			    return "CO";
        case	734:	            return "VE";
        case	736:				return "BO";
        case	738:                return "GY";
        case	740:	            return "EC";
        case	744:	            return "PY";
        case	746:                return "SR";
        case	748:	            return "UY";
        case	302:	            return "CA";
        case	308:	            return "PM";
        case	330:	            return "PR";
        case 338:	                return "BM";
        case	340:	            return "GP";
        case	342:	            return "BB";
        case	344:	            return "AG";
        case	346:	            return "KY";
        case 348:	                return "VG";
        case	350:                return "BM";
        case	352:				return "GD";
        case	354:				return "MS";
        case	356:			    return "KN";
        case	358:	            return "LC";
        case	360:	            return "VC";
        case 	362:                return "AN";
        case	363:	            return "AW";
        case	364:	            return "BS";
        case	365:	            return "AI";
        case	366:	            return "DM";
        case    368:	            return "CU";
        case	370:	            return "DO";
        case	372:				return "HT";
        case	374:	            return "TT";
        case	376:				return "TC";
        // 310, 311, 312, 313 and 316 all yield "US"; 311 is also the value of MccMode.US.
        case	310:	            return "US";
        case	311:				return "US";
        case	312:	            return "US";
        case	313:				return "US";
        case	316:				return "US";
        case 334:	                return "MX";
        // ↑! 모바일 국가코드 국가별 매핑
        default:
            // Unmapped numbers, including 0 from a failed parse and -9999 from MccMode.NotUse,
            // return an empty string rather than null.
            return string.Empty;
        }
    }
}

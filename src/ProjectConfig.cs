/*
 * Holds a project's build, store and service settings as a Unity component, and converts them to
 * and from a Boomlagoon JSON object. Deserialize parses text and hands it to DeserializeJson,
 * which copies each key into an existing instance. Serialize and SerializeJson go the other way:
 * they write a "_t" type tag and skip null references and zero numbers and enums. Prepare turns
 * the serialized lists into sets and dictionaries, and it also pushes prices and level counts into
 * The.partnerSetup and The.campaigns. It must run before HasFlag, GetLevelCount or
 * UpdateLevelCount, because those read tables that only Prepare creates.
 */
using Boomlagoon.JSON;
using UnityEngine;
using System;
using System.Collections.Generic;

public class ProjectConfig : MonoBehaviour
{
	/// <summary>
	/// Neither DeserializeJson nor SerializeJson touches this field, so it only keeps what is
	/// assigned to the component directly.
	/// </summary>
	public AllLevels allLevelsPrefab;
	public string levelsUpdateUrl;
	public string loadBalancerUrl;
	public string lobbyServerAddress;

	/// <summary>
	/// Last build version. Incremented automatically on build
	/// </summary>
	public int LastBuildVersion;
	/// <summary>
	/// Build date. Used for planning and synchronization
	/// </summary>
	public int buildTime;
	/// <summary>
	/// Last build machine. Shows machine name last build was maden from
	/// </summary>
	[HideInInspector]
	public string LastBuildMachine;
	/// <summary>
	/// Last build user. Show user name last build was maden from
	/// </summary>
	[HideInInspector]
	public string LastBuildUser;
	/// <summary>
	/// Last build date.
	/// </summary>
	[HideInInspector]
	public string BuildDate;
	/// <summary>
	/// Marketing version displayed in About dialog.
	/// </summary>
	public string Version;
	/// <summary>
	/// Version of content.
	/// </summary>
	public int levelsVersion;
	/// <summary>
	/// Written to JSON only when non-zero, like every int field here.
	/// </summary>
	public int levelsPatchVersion;

	/// <summary>
	/// Stored in JSON as enum member names. When reading, a name that cannot be parsed becomes
	/// Language.None in its slot, so the list keeps the array's length.
	/// </summary>
	public List<Language> Languages;
	public List<Language> AudioLanguages;

	/// <summary>
	/// The field starts at Fantastic, but DeserializeJson sets LegacyMobile before parsing. A
	/// missing, empty or unknown "MaxQuality" therefore ends up as LegacyMobile, not Fantastic.
	/// </summary>
	[HideInInspector]
	public Quality MaxQuality = Quality.Fantastic;

	/// <summary>
	/// DeserializeJson falls back to Unknown when "TargetPlatform" is empty or cannot be parsed.
	/// </summary>
	[HideInInspector]
	public BuildTargetGroupDaldeRio TargetPlatform;

	public string codename;
	/// <summary>
	/// Unique identifier for game, should be used to detect environment inspected
	/// </summary>
	public string bundleID;

	public string gameId;

	/// <summary>
	/// Codename of group game belongs to
	/// </summary>
	public string gameGroup;

	/// <summary>
	/// iOS app identifier used in Store URLs
	/// </summary>
	public string iOSAppID;

	public string gamePrefabsPath;

	public string adUnitId;
	public string houseAdId;
	public string appsFlyerKey;

	public string contentUrl;
	public string logsUrl;

	public string googleAnalyticsKey;
	public string googleAnalyticsAppName;
	public int rubiesPerGameBonus;

	public string skin;

	/// <summary>
	/// The field starts at English, but DeserializeJson sets Language.None whenever
	/// "defaultLanguage" is empty or unparsable.
	/// </summary>
	public Language defaultLanguage = Language.English;
	public List<Flag> flags = new List<Flag>();
	/// <summary>
	/// Stays null until Prepare runs, and a non-null value tells Prepare the tables are already
	/// built. HasFlag dereferences it, so calling HasFlag before Prepare throws
	/// NullReferenceException.
	/// </summary>
	HashSet<Flag> flagsSet;

	public List<SpellAvailability> avaibleSpells = new List<SpellAvailability>();

	public PartnerKind partner;
	public string gcmSenderId;

	public string googleAppId;

	public string toastAppkey;

	public string unityVideoAdsGameId;

	public AdMobMediation admobMediation;

	public string adjustToken;

	public string debugFacebookId;

	public List<StringToStringPair> leaderboardsGooglePlay = new List<StringToStringPair>();
	/// <summary>
	/// Built from leaderboardsGooglePlay in Prepare with Dictionary.Add, so two pairs with the same
	/// key make Prepare throw ArgumentException.
	/// </summary>
	internal Dictionary<string, string> leaderboardsGooglePlayDict;

	public List<CampaignToIntPair> levelCount = new List<CampaignToIntPair>();
	/// <summary>
	/// Built from levelCount in Prepare, where a duplicate campaign throws ArgumentException. After
	/// that, UpdateLevelCount can only raise its values.
	/// </summary>
	internal Dictionary<Campaign, int> levelCountDict;

	public List<CampaignConfig> campaignConfigs = new List<CampaignConfig>();
	/// <summary>
	/// Filled by indexer in Prepare, so a later config for the same campaign replaces an earlier
	/// one. Reset does not clear it, so entries from an earlier Prepare stay until they are
	/// overwritten.
	/// </summary>
	internal Dictionary<Campaign, CampaignConfig> campaignInfo = new Dictionary<Campaign, CampaignConfig>();

	public List<PartnerKind> supportedPartners;
	/// <summary>
	/// Holds the listed supportedPartners plus the partners whose login the current partner config
	/// allows. Reset does not clear it, so partners only accumulate.
	/// </summary>
	internal HashSet<PartnerKind> supportedPartnersSet = new HashSet<PartnerKind>();

	public string bannerUnitId;

	public List<PurchaseItemPricePair> prices;
	/// <summary>
	/// Created only when prices has at least one entry. Otherwise it keeps its previous value,
	/// which is null on a first Prepare.
	/// </summary>
	internal Dictionary<PurchaseKind, ItemPrice> pricesMap;

	/// <summary>
	/// Set of scenes used in build.
	/// </summary>
	public List<string> scenes = new List<string>();
	/// <summary>
	/// Read and written as raw strings, without the non-ASCII decode step that enum names go
	/// through.
	/// </summary>
	public List<string> featureList = new List<string>();

	[Header("Facebook")]
	public string FBAppID;
	public string FBInviteUrl;
	public string FBInviteImageUrl;

	[Header("Kakao")]
	public string kakaoAppId;
	public string kakaoSecret;

	[Header("Avocado")]
	public string avocadoCpId;
	public string avocadoCpKey;

	[Header("WSA settings")]
	public string WSAName;
	public string WSAPublisher;
	public string WSAPublisherName;

	public string ixtyKey;
	public string ixtySecret;

	public string firebaseAPIKey;
	public string firebaseDatabaseURL;

	public string editorScene;
	public string starringScene;

	/// <summary>
	/// The caller supplies an existing instance: nothing is created here, and every field is
	/// written onto result.
	/// </summary>
	public static void Deserialize(string s, ProjectConfig result)
	{
		DeserializeJson(JsonObject.Parse(s), result);
	}

	/// <summary>
	/// Each scalar key is assigned from the source unconditionally, so it overwrites whatever
	/// result held before. A list, or the admobMediation object, is replaced only when its key
	/// holds an array or object, so an absent one leaves the previous value in place.
	/// </summary>
	public static void DeserializeJson(JsonObject source, ProjectConfig result)
	{
		result.levelsUpdateUrl = source.GetString("levelsUpdateUrl");
		result.loadBalancerUrl = source.GetString("loadBalancerUrl");
		result.lobbyServerAddress = source.GetString("lobbyServerAddress");
		// The long is cast to int in the default unchecked context, so 4294967297 (2^32 + 1)
		// becomes 1.
		result.LastBuildVersion = (int)source.GetLong("LastBuildVersion");
		result.buildTime = (int)source.GetLong("buildTime");
		result.LastBuildMachine = source.GetString("LastBuildMachine");
		result.LastBuildUser = source.GetString("LastBuildUser");
		result.BuildDate = source.GetString("BuildDate");
		result.Version = source.GetString("Version");
		result.levelsVersion = (int)source.GetLong("levelsVersion");
		result.levelsPatchVersion = (int)source.GetLong("levelsPatchVersion");
		JSONArray arrayLanguages = source.GetArray("Languages");
		if (arrayLanguages != null)
		{
			result.Languages = new List<Language>();
			foreach (JSONValue v in arrayLanguages)
			{
				// Starting at None means a failed or skipped parse still appends an entry, so
				// positions line up with the JSON array.
				Language item = Language.None;
				try
				{
					var decodedJsonValue = Utils.DecodeEncodedNonAsciiCharacters(v.Str);
					// An empty name is skipped because Enum.Parse throws on an empty string.
					// Enum.Parse is also case-sensitive, so a name with different casing reaches
					// the catch and stays None.
					if (decodedJsonValue != string.Empty)
					{
						item = (Language)Enum.Parse(typeof(Language), decodedJsonValue);
					}
				}
				catch (Exception e)
				{
					// A parse failure is logged and swallowed, so one bad entry does not stop the
					// rest of the config from loading.
					Debug.LogError("Enum parse error " + e);
				}
				result.Languages.Add(item);
			}
		}
		
		JSONArray arrayAudioLanguages = source.GetArray("AudioLanguages");
		if (arrayAudioLanguages != null)
		{
			result.AudioLanguages = new List<Language>();
			foreach (JSONValue v in arrayAudioLanguages)
			{
				// Same pattern as Languages: an unparsable entry becomes Language.None, so the
				// list length matches the array.
				Language item = Language.None;
				try
				{
					var decodedJsonValue = Utils.DecodeEncodedNonAsciiCharacters(v.Str);
					if (decodedJsonValue != string.Empty)
					{
						item = (Language)Enum.Parse(typeof(Language), decodedJsonValue);
					}
				}
				catch (Exception e)
				{
					Debug.LogError("Enum parse error " + e);
				}
				result.AudioLanguages.Add(item);
			}
		}
		// The fallback is set before the attempt, so an exception inside the try leaves Unknown,
		// not the previous value.
		result.TargetPlatform = BuildTargetGroupDaldeRio.Unknown;
		try
		{
			var decodedString = Utils.DecodeEncodedNonAsciiCharacters(source.GetString("TargetPlatform"));
			if (decodedString != string.Empty)
			{
				result.TargetPlatform = (BuildTargetGroupDaldeRio)Enum.Parse(typeof(BuildTargetGroupDaldeRio), decodedString);
			}
		}
		catch (Exception e)
		{
			Debug.LogError("Enum parse error " + e);
		}
		result.MaxQuality = Quality.LegacyMobile;
		try
		{
			var decodedString = Utils.DecodeEncodedNonAsciiCharacters(source.GetString("MaxQuality"));
			if (decodedString != string.Empty)
			{
				result.MaxQuality = (Quality)Enum.Parse(typeof(Quality), decodedString);
			}
		}
		catch (Exception e)
		{
			Debug.LogError("Enum parse error " + e);
		}
		result.codename = source.GetString("codename");
		result.bundleID = source.GetString("bundleID");
		result.gameId = source.GetString("gameId");
		result.gameGroup = source.GetString("gameGroup");
		result.iOSAppID = source.GetString("iOSAppID");
		result.gamePrefabsPath = source.GetString("gamePrefabsPath");
		result.adUnitId = source.GetString("adUnitId");
		result.houseAdId = source.GetString("houseAdId");
		result.appsFlyerKey = source.GetString("appsFlyerKey");
		result.contentUrl = source.GetString("contentUrl");
		result.logsUrl = source.GetString("logsUrl");
		result.googleAnalyticsKey = source.GetString("googleAnalyticsKey");
		result.googleAnalyticsAppName = source.GetString("googleAnalyticsAppName");
		result.rubiesPerGameBonus = (int)source.GetLong("rubiesPerGameBonus");
		result.skin = source.GetString("skin");
		// Reset to None first, so a missing key replaces any previous default language rather than
		// keeping it.
		result.defaultLanguage = Language.None;
		try
		{
			var decodedString = Utils.DecodeEncodedNonAsciiCharacters(source.GetString("defaultLanguage"));
			if (decodedString != string.Empty)
			{
				result.defaultLanguage = (Language)Enum.Parse(typeof(Language), decodedString);
			}
		}
		catch (Exception e)
		{
			Debug.LogError("Enum parse error " + e);
		}
		JSONArray arrayflags = source.GetArray("flags");
		if (arrayflags != null)
		{
			result.flags = new List<Flag>();
			foreach (JSONValue v in arrayflags)
			{
				// An unparsable flag becomes Flag.None. Prepare copies it into flagsSet like any
				// other value, so HasFlag(Flag.None) can then return true.
				Flag item = Flag.None;
				try
				{
					var decodedJsonValue = Utils.DecodeEncodedNonAsciiCharacters(v.Str);
					if (decodedJsonValue != string.Empty)
					{
						item = (Flag)Enum.Parse(typeof(Flag), decodedJsonValue);
					}
				}
				catch (Exception e)
				{
					Debug.LogError("Enum parse error " + e);
				}
				result.flags.Add(item);
			}
		}
		// Falls back to PartnerKind.None when "partner" is empty or unknown.
		result.partner = PartnerKind.None;
		try
		{
			var decodedString = Utils.DecodeEncodedNonAsciiCharacters(source.GetString("partner"));
			if (decodedString != string.Empty)
			{
				result.partner = (PartnerKind)Enum.Parse(typeof(PartnerKind), decodedString);
			}
		}
		catch (Exception e)
		{
			Debug.LogError("Enum parse error " + e);
		}
		result.gcmSenderId = source.GetString("gcmSenderId");
		result.googleAppId = source.GetString("googleAppId");
		result.toastAppkey = source.GetString("toastAppkey");
		result.unityVideoAdsGameId = source.GetString("unityVideoAdsGameId");
		JsonObject objadmobMediation = source.GetObject("admobMediation");
		if (objadmobMediation != null)
		{
			// Only replaced when the key holds an object; otherwise an earlier admobMediation
			// survives.
			result.admobMediation = AdMobMediation.DeserializeJson(objadmobMediation);
		}
		result.adjustToken = source.GetString("adjustToken");
		result.debugFacebookId = source.GetString("debugFacebookId");
		JSONArray arrayavaibleSpells = source.GetArray("avaibleSpells");
		if (arrayavaibleSpells != null)
		{
			result.avaibleSpells = new List<SpellAvailability>();
			foreach (JSONValue v in arrayavaibleSpells)
			{
				// Each element's object is handed to SpellAvailability.DeserializeJson, and the
				// result is appended in array order.
				result.avaibleSpells.Add(SpellAvailability.DeserializeJson(v.Obj));
			}
		}
		JSONArray arrayleaderboardsGooglePlay = source.GetArray("leaderboardsGooglePlay");
		if (arrayleaderboardsGooglePlay != null)
		{
			result.leaderboardsGooglePlay = new List<StringToStringPair>();
			foreach (JSONValue v in arrayleaderboardsGooglePlay)
			{
				result.leaderboardsGooglePlay.Add(StringToStringPair.DeserializeJson(v.Obj));
			}
		}
		JSONArray arraylevelCount = source.GetArray("levelCount");
		if (arraylevelCount != null)
		{
			result.levelCount = new List<CampaignToIntPair>();
			foreach (JSONValue v in arraylevelCount)
			{
				result.levelCount.Add(CampaignToIntPair.DeserializeJson(v.Obj));
			}
		}
		JSONArray arraycampaignConfigs = source.GetArray("campaignConfigs");
		if (arraycampaignConfigs != null)
		{
			result.campaignConfigs = new List<CampaignConfig>();
			foreach (JSONValue v in arraycampaignConfigs)
			{
				result.campaignConfigs.Add(CampaignConfig.DeserializeJson(v.Obj));
			}
		}
		JSONArray arraysupportedPartners = source.GetArray("supportedPartners");
		if (arraysupportedPartners != null)
		{
			result.supportedPartners = new List<PartnerKind>();
			foreach (JSONValue v in arraysupportedPartners)
			{
				// Unparsable partner names become PartnerKind.None. Prepare then adds that value
				// to supportedPartnersSet.
				PartnerKind item = PartnerKind.None;
				try
				{
					var decodedJsonValue = Utils.DecodeEncodedNonAsciiCharacters(v.Str);
					if (decodedJsonValue != string.Empty)
					{
						item = (PartnerKind)Enum.Parse(typeof(PartnerKind), decodedJsonValue);
					}
				}
				catch (Exception e)
				{
					Debug.LogError("Enum parse error " + e);
				}
				result.supportedPartners.Add(item);
			}
		}
		result.bannerUnitId = source.GetString("bannerUnitId");
		JSONArray arrayprices = source.GetArray("prices");
		if (arrayprices != null)
		{
			result.prices = new List<PurchaseItemPricePair>();
			foreach (JSONValue v in arrayprices)
			{
				result.prices.Add(PurchaseItemPricePair.DeserializeJson(v.Obj));
			}
		}
		result.FBAppID = source.GetString("FBAppID");
		result.FBInviteUrl = source.GetString("FBInviteUrl");
		result.FBInviteImageUrl = source.GetString("FBInviteImageUrl");
		result.kakaoAppId = source.GetString("kakaoAppId");
		result.kakaoSecret = source.GetString("kakaoSecret");
		result.avocadoCpId = source.GetString("avocadoCpId");
		result.avocadoCpKey = source.GetString("avocadoCpKey");
		result.WSAName = source.GetString("WSAName");
		result.WSAPublisher = source.GetString("WSAPublisher");
		result.WSAPublisherName = source.GetString("WSAPublisherName");
		result.ixtyKey = source.GetString("ixtyKey");
		result.ixtySecret = source.GetString("ixtySecret");
		result.firebaseAPIKey = source.GetString("firebaseAPIKey");
		result.firebaseDatabaseURL = source.GetString("firebaseDatabaseURL");
		result.editorScene = source.GetString("editorScene");
		result.starringScene = source.GetString("starringScene");
		JSONArray arrayscenes = source.GetArray("scenes");
		if (arrayscenes != null)
		{
			result.scenes = new List<string>();
			foreach (JSONValue v in arrayscenes)
			{
				// Scene names are copied as-is, without decoding.
				result.scenes.Add(v.Str);
			}
		}
		JSONArray arrayfeatureList = source.GetArray("featureList");
		if (arrayfeatureList != null)
		{
			result.featureList = new List<string>();
			foreach (JSONValue v in arrayfeatureList)
			{
				result.featureList.Add(v.Str);
			}
		}
	}

	/// <summary>
	/// Returns the text form of the object built by SerializeJson.
	/// </summary>
	public string Serialize()
	{
		return SerializeJson().ToString();
	}

	/// <summary>
	/// The "_t" tag is written but DeserializeJson does not read it. Zero ints and enums are
	/// omitted, so reading the result back gives DeserializeJson's own fallback for them, not
	/// necessarily the original value.
	/// </summary>
	public JsonObject SerializeJson()
	{
		JsonObject json = new JsonObject();
		json.Add("_t", "ProjectConfig");
		if (this.levelsUpdateUrl != null)
		{
			json.Add("levelsUpdateUrl", this.levelsUpdateUrl);
		}
		if (this.loadBalancerUrl != null)
		{
			json.Add("loadBalancerUrl", this.loadBalancerUrl);
		}
		if (this.lobbyServerAddress != null)
		{
			json.Add("lobbyServerAddress", this.lobbyServerAddress);
		}
		if (this.LastBuildVersion != 0)
		{
			json.Add("LastBuildVersion", this.LastBuildVersion);
		}
		if (this.buildTime != 0)
		{
			json.Add("buildTime", this.buildTime);
		}
		if (this.LastBuildMachine != null)
		{
			json.Add("LastBuildMachine", this.LastBuildMachine);
		}
		if (this.LastBuildUser != null)
		{
			json.Add("LastBuildUser", this.LastBuildUser);
		}
		if (this.BuildDate != null)
		{
			json.Add("BuildDate", this.BuildDate);
		}
		if (this.Version != null)
		{
			json.Add("Version", this.Version);
		}
		if (this.levelsVersion != 0)
		{
			json.Add("levelsVersion", this.levelsVersion);
		}
		if (this.levelsPatchVersion != 0)
		{
			json.Add("levelsPatchVersion", this.levelsPatchVersion);
		}
		if (this.Languages != null)
		{
			JSONArray arrayLanguages = new JSONArray();
			foreach (Language i in Languages)
			{
				// List entries are written with plain ToString, while single enum fields below go
				// through EncodeNonAsciiCharacters. Both are read back through the decode step.
				arrayLanguages.Add(i.ToString());
			}
			json.Add("Languages", arrayLanguages);
		}
		if (this.AudioLanguages != null)
		{
			JSONArray arrayAudioLanguages = new JSONArray();
			foreach (Language i in AudioLanguages)
			{
				arrayAudioLanguages.Add(i.ToString());
			}
			json.Add("AudioLanguages", arrayAudioLanguages);
		}
		// The comparison is against the enum's underlying value, so whichever member equals 0 is
		// not written, and reading back yields Unknown.
		if (this.TargetPlatform != 0)
		{
			json.Add("TargetPlatform", Utils.EncodeNonAsciiCharacters(this.TargetPlatform.ToString()));
		}
		// If MaxQuality's zero-valued member is omitted here, reading it back gives LegacyMobile,
		// which may not be that member.
		if (this.MaxQuality != 0)
		{
			json.Add("MaxQuality", Utils.EncodeNonAsciiCharacters(this.MaxQuality.ToString()));
		}
		if (this.codename != null)
		{
			json.Add("codename", this.codename);
		}
		if (this.bundleID != null)
		{
			json.Add("bundleID", this.bundleID);
		}
		if (this.gameId != null)
		{
			json.Add("gameId", this.gameId);
		}
		if (this.gameGroup != null)
		{
			json.Add("gameGroup", this.gameGroup);
		}
		if (this.iOSAppID != null)
		{
			json.Add("iOSAppID", this.iOSAppID);
		}
		if (this.gamePrefabsPath != null)
		{
			json.Add("gamePrefabsPath", this.gamePrefabsPath);
		}
		if (this.adUnitId != null)
		{
			json.Add("adUnitId", this.adUnitId);
		}
		if (this.houseAdId != null)
		{
			json.Add("houseAdId", this.houseAdId);
		}
		if (this.appsFlyerKey != null)
		{
			json.Add("appsFlyerKey", this.appsFlyerKey);
		}
		if (this.contentUrl != null)
		{
			json.Add("contentUrl", this.contentUrl);
		}
		if (this.logsUrl != null)
		{
			json.Add("logsUrl", this.logsUrl);
		}
		if (this.googleAnalyticsKey != null)
		{
			json.Add("googleAnalyticsKey", this.googleAnalyticsKey);
		}
		if (this.googleAnalyticsAppName != null)
		{
			json.Add("googleAnalyticsAppName", this.googleAnalyticsAppName);
		}
		if (this.rubiesPerGameBonus != 0)
		{
			json.Add("rubiesPerGameBonus", this.rubiesPerGameBonus);
		}
		if (this.skin != null)
		{
			json.Add("skin", this.skin);
		}
		// If defaultLanguage has value 0 it is left out, and DeserializeJson then sets
		// Language.None.
		if (this.defaultLanguage != 0)
		{
			json.Add("defaultLanguage", Utils.EncodeNonAsciiCharacters(this.defaultLanguage.ToString()));
		}
		if (this.flags != null)
		{
			JSONArray arrayflags = new JSONArray();
			foreach (Flag i in flags)
			{
				arrayflags.Add(i.ToString());
			}
			json.Add("flags", arrayflags);
		}
		if (this.partner != 0)
		{
			json.Add("partner", Utils.EncodeNonAsciiCharacters(this.partner.ToString()));
		}
		if (this.gcmSenderId != null)
		{
			json.Add("gcmSenderId", this.gcmSenderId);
		}
		if (this.googleAppId != null)
		{
			json.Add("googleAppId", this.googleAppId);
		}
		if (this.toastAppkey != null)
		{
			json.Add("toastAppkey", this.toastAppkey);
		}
		if (this.unityVideoAdsGameId != null)
		{
			json.Add("unityVideoAdsGameId", this.unityVideoAdsGameId);
		}
		if (this.admobMediation != null)
		{
			json.Add("admobMediation", this.admobMediation.SerializeJson());
		}
		if (this.adjustToken != null)
		{
			json.Add("adjustToken", this.adjustToken);
		}
		if (this.debugFacebookId != null)
		{
			json.Add("debugFacebookId", this.debugFacebookId);
		}
		if (this.avaibleSpells != null)
		{
			JSONArray arrayavaibleSpells = new JSONArray();
			foreach (SpellAvailability i in avaibleSpells)
			{
				// A null element is written as a JSON null rather than dropped, so element
				// positions stay the same.
				if (i != null)
				{
					arrayavaibleSpells.Add(i.SerializeJson());
				}
				else{
					arrayavaibleSpells.Add(new JSONValue((JsonObject)null));
				}
			}
			json.Add("avaibleSpells", arrayavaibleSpells);
		}
		if (this.leaderboardsGooglePlay != null)
		{
			JSONArray arrayleaderboardsGooglePlay = new JSONArray();
			foreach (StringToStringPair i in leaderboardsGooglePlay)
			{
				if (i != null)
				{
					arrayleaderboardsGooglePlay.Add(i.SerializeJson());
				}
				else{
					arrayleaderboardsGooglePlay.Add(new JSONValue((JsonObject)null));
				}
			}
			json.Add("leaderboardsGooglePlay", arrayleaderboardsGooglePlay);
		}
		if (this.levelCount != null)
		{
			JSONArray arraylevelCount = new JSONArray();
			foreach (CampaignToIntPair i in levelCount)
			{
				if (i != null)
				{
					arraylevelCount.Add(i.SerializeJson());
				}
				else{
					arraylevelCount.Add(new JSONValue((JsonObject)null));
				}
			}
			json.Add("levelCount", arraylevelCount);
		}
		if (this.campaignConfigs != null)
		{
			JSONArray arraycampaignConfigs = new JSONArray();
			foreach (CampaignConfig i in campaignConfigs)
			{
				if (i != null)
				{
					arraycampaignConfigs.Add(i.SerializeJson());
				}
				else{
					arraycampaignConfigs.Add(new JSONValue((JsonObject)null));
				}
			}
			json.Add("campaignConfigs", arraycampaignConfigs);
		}
		if (this.supportedPartners != null)
		{
			JSONArray arraysupportedPartners = new JSONArray();
			foreach (PartnerKind i in supportedPartners)
			{
				arraysupportedPartners.Add(i.ToString());
			}
			json.Add("supportedPartners", arraysupportedPartners);
		}
		if (this.bannerUnitId != null)
		{
			json.Add("bannerUnitId", this.bannerUnitId);
		}
		if (this.prices != null)
		{
			JSONArray arrayprices = new JSONArray();
			foreach (PurchaseItemPricePair i in prices)
			{
				if (i != null)
				{
					arrayprices.Add(i.SerializeJson());
				}
				else{
					arrayprices.Add(new JSONValue((JsonObject)null));
				}
			}
			json.Add("prices", arrayprices);
		}
		if (this.FBAppID != null)
		{
			json.Add("FBAppID", this.FBAppID);
		}
		if (this.FBInviteUrl != null)
		{
			json.Add("FBInviteUrl", this.FBInviteUrl);
		}
		if (this.FBInviteImageUrl != null)
		{
			json.Add("FBInviteImageUrl", this.FBInviteImageUrl);
		}
		if (this.kakaoAppId != null)
		{
			json.Add("kakaoAppId", this.kakaoAppId);
		}
		if (this.kakaoSecret != null)
		{
			json.Add("kakaoSecret", this.kakaoSecret);
		}
		if (this.avocadoCpId != null)
		{
			json.Add("avocadoCpId", this.avocadoCpId);
		}
		if (this.avocadoCpKey != null)
		{
			json.Add("avocadoCpKey", this.avocadoCpKey);
		}
		if (this.WSAName != null)
		{
			json.Add("WSAName", this.WSAName);
		}
		if (this.WSAPublisher != null)
		{
			json.Add("WSAPublisher", this.WSAPublisher);
		}
		if (this.WSAPublisherName != null)
		{
			json.Add("WSAPublisherName", this.WSAPublisherName);
		}
		if (this.ixtyKey != null)
		{
			json.Add("ixtyKey", this.ixtyKey);
		}
		if (this.ixtySecret != null)
		{
			json.Add("ixtySecret", this.ixtySecret);
		}
		if (this.firebaseAPIKey != null)
		{
			json.Add("firebaseAPIKey", this.firebaseAPIKey);
		}
		if (this.firebaseDatabaseURL != null)
		{
			json.Add("firebaseDatabaseURL", this.firebaseDatabaseURL);
		}
		if (this.editorScene != null)
		{
			json.Add("editorScene", this.editorScene);
		}
		if (this.starringScene != null)
		{
			json.Add("starringScene", this.starringScene);
		}
		if (this.scenes != null)
		{
			JSONArray arrayscenes = new JSONArray();
			foreach (var i in scenes)
			{
				arrayscenes.Add(i.ToString());
			}
			json.Add("scenes", arrayscenes);
		}
		if (this.featureList != null)
		{
			JSONArray arrayfeatureList = new JSONArray();
			foreach (var i in featureList)
			{
				arrayfeatureList.Add(i.ToString());
			}
			json.Add("featureList", arrayfeatureList);
		}
		return json;
	}

	/// <summary>
	/// For example, Version "1.4" and LastBuildVersion 212 give "1.4.212". A null Version formats
	/// as empty, giving ".212".
	/// </summary>
	public string FullVersion
	{
		get
		{
			return string.Format("{0}.{1}", Version, LastBuildVersion);
		}
	}

	/// <summary>
	/// Clearing flagsSet defeats Prepare's early-return guard, so Prepare rebuilds the flag set and
	/// the dictionaries from the current lists.
	/// </summary>
	public void Reset()
	{
		flagsSet = null;
		Prepare();
	}

	/// <summary>
	/// Uses flagsSet as a built-once marker, so repeated calls are cheap until Reset.
	/// leaderboardsGooglePlay, levelCount, campaignConfigs and supportedPartners are iterated
	/// without null checks and must be non-null; only flags and prices are checked.
	/// </summary>
	public void Prepare()
	{
		if (flagsSet != null)
		{
			return;
		}

		// Runs before flagsSet is assigned, so it is called again on every rebuild.
		CommonScript.SetDeviceID();

		// flagsSet becomes non-null here, before the later steps. If a later step throws, for
		// example on a duplicate dictionary key, the next Prepare returns early and leaves the
		// remaining tables unbuilt.
		flagsSet = new HashSet<Flag>();
		if (flags != null)
		{
			foreach (Flag flag in flags)
			{
				flagsSet.Add(flag);
			}
		}

		leaderboardsGooglePlayDict = new Dictionary<string, string>();
		foreach (StringToStringPair p in leaderboardsGooglePlay)
		{
			// Add throws on a repeated leaderboard key, so each key may appear once in the list.
			leaderboardsGooglePlayDict.Add(p.key, p.value);
		}

		levelCountDict = new Dictionary<Campaign, int>();
		foreach (CampaignToIntPair p in levelCount)
		{
			// Add throws on a repeated campaign, so levelCount must list each campaign at most
			// once.
			levelCountDict.Add(p.key, p.value);
		}

		foreach (var c in campaignConfigs)
		{
			// The indexer silently keeps the last config for a repeated campaign.
			campaignInfo[c.campaign] = c;
		}

		supportedPartners.ForEach(kind => 
		{
			supportedPartnersSet.Add(kind);
		});

		// Login capabilities of the current partner config add partners even when
		// supportedPartners does not list them. The set ignores ones already present.
		if (The.partnerSetup.currentPartnerConfig.canLoginWithFb)
        {
            supportedPartnersSet.Add(PartnerKind.Facebook);
        }
		if (The.partnerSetup.currentPartnerConfig.canLoginWithGoogle)
        {
            supportedPartnersSet.Add(PartnerKind.GooglePlus);
        }
		if (The.partnerSetup.currentPartnerConfig.canLoginWithKakao)
        {
            supportedPartnersSet.Add(PartnerKind.Kakao);
        }

		// Skipped when the list is empty, which leaves pricesMap as it was.
		if (prices != null && prices.Count > 0)
		{
			pricesMap = new Dictionary<PurchaseKind, ItemPrice>();
			foreach (var pair in prices)
			{
				// Add throws if two pairs share a purchaseKind.
				pricesMap.Add(pair.purchaseKind, pair.value);
				// The indexer overwrites any price the partner config already had for this kind,
				// so configured prices take precedence.
				The.partnerSetup.currentPartnerConfig.prices[pair.purchaseKind] = pair.value;
			}
		}

		if (campaignConfigs != null)
		{
			// Each level count is sent to The.campaigns.SetLevelCount, so it starts from the same
			// values as levelCountDict.
			foreach (var pair in levelCount)
			{
				The.campaigns.SetLevelCount(pair.key, pair.value);
			}
		}
	}

	/// <summary>
	/// Constant-time lookup in the set that Prepare built from flags. Requires Prepare to have run.
	/// </summary>
	public bool HasFlag(Flag flag)
	{
		return flagsSet.Contains(flag);
	}

	/// <summary>
	/// Returns 0 for a campaign with no entry, for example one missing from levelCount. Throws
	/// NullReferenceException if Prepare has not created levelCountDict.
	/// </summary>
	public int GetLevelCount(Campaign campaign)
	{
		int count;
		if (levelCountDict.TryGetValue(campaign, out count))
		{
			return count;
		}
		return 0;
	}

	/// <summary>
	/// Keeps the larger of the stored count and index. If a campaign stores 10, index 7 leaves 10
	/// and index 12 stores 12. An unknown campaign is added with index as its count.
	/// </summary>
	public void UpdateLevelCount(Campaign campaign, int index)
	{
		int count;
		if (levelCountDict.TryGetValue(campaign, out count))
		{
			if (count < index)
			{
				levelCountDict[campaign] = index;
			}
		}
		else
		{
			// Only levelCountDict changes here, not the levelCount list or The.campaigns. A Reset
			// therefore rebuilds from the list and drops any counts raised this way.
			levelCountDict.Add(campaign, index);
		}
	}
}

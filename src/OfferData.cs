/*
 * Holds a purchase offer and converts it to and from JSON. Deserialize parses a string and passes
 * the result to DeserializeJson, and Serialize turns the output of SerializeJson into a string.
 * Purchase kinds are written as enum names run through Utils encoding and decoded before parsing.
 * Fields with default values are left out when writing.
 */
using System;
using System.Collections.Generic;
using Boomlagoon.JSON;

public class OfferData
{
	/// <summary>
	/// Image is not read or written by any of the JSON methods.
	/// </summary>
	internal UnityEngine.Texture2D Image { get; set; }

	public int chance;
	public PurchaseKind originProductId;
	public PurchaseKind targetProductId;
	public List<Reward> rewards;
	public string imageUrl;

	public static OfferData Deserialize(string s)
	{
		return DeserializeJson(JsonObject.Parse(s));
	}

	public static OfferData DeserializeJson(JsonObject source)
	{
		if (source == null)
		{
			return null;
		}

		OfferData offer = new OfferData();
		// The value is read as a long and narrowed to int.
		offer.chance = (int)source.GetLong("chance");

		offer.originProductId = PurchaseKind.None;
		// An empty name, or any exception during decoding or parsing, leaves the kind at None and
		// only logs, so one bad field does not abort the whole offer.
		try
		{
			string originProductIdConverted = Utils.DecodeEncodedNonAsciiCharacters(source.GetString("originProductId"));
			if (originProductIdConverted != string.Empty)
			{
				offer.originProductId = (PurchaseKind)Enum.Parse(typeof(PurchaseKind), originProductIdConverted);
			}
		}
		catch (Exception e)
		{
			UnityEngine.Debug.LogError("Enum parse error " + e);
		}
		offer.targetProductId = PurchaseKind.None;
		try
		{
			string targetProductIdConverted = Utils.DecodeEncodedNonAsciiCharacters(source.GetString("targetProductId"));
			if (targetProductIdConverted != string.Empty)
			{
				offer.targetProductId = (PurchaseKind)Enum.Parse(typeof(PurchaseKind), targetProductIdConverted);
			}
		}
		catch (Exception e)
		{
			UnityEngine.Debug.LogError("Enum parse error " + e);
		}

		JSONArray rewards = source.GetArray("rewards");
		// Without a rewards array the list stays null rather than empty, and SerializeJson then
		// leaves the key out.
		if (rewards != null)
		{
			offer.rewards = new List<Reward>();
			foreach (JSONValue item in rewards)
			{
				offer.rewards.Add(Reward.DeserializeJson(item.Obj));
			}
		}

		offer.imageUrl = source.GetString("imageUrl");

		return offer;
	}

	public string Serialize()
	{
		return SerializeJson().ToString();
	}

	public JsonObject SerializeJson()
	{
		JsonObject obj = new JsonObject();

		// A zero chance and kinds whose underlying value is 0 are not written.
		if (chance != 0)
		{
			obj.Add("chance", chance);
		}
		if (originProductId != 0)
		{
			obj.Add("originProductId", Utils.EncodeNonAsciiCharacters(originProductId.ToString()));
		}
		if (targetProductId != 0)
		{
			obj.Add("targetProductId", Utils.EncodeNonAsciiCharacters(targetProductId.ToString()));
		}
		if (rewards != null)
		{
			Boomlagoon.JSON.JSONArray rewardsArray = new Boomlagoon.JSON.JSONArray();
			foreach (var item in rewards)
			{
				if (item != null)
				{
					rewardsArray.Add(item.SerializeJson());
				}
				else
				{
					// A null reward is written as a JSON null entry, so the positions of the other
					// rewards are kept.
					rewardsArray.Add(new JSONValue((JsonObject)null));
				}
			}
			obj.Add("rewards", rewardsArray);
		}
		if (imageUrl != null)
		{
			obj.Add("imageUrl", imageUrl);
		}
		return obj;
	}
}

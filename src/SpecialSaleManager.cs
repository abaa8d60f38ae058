/*
 * Shows one special offer, picked at random and weighted by each offer's chance. Offers load from
 * the Offers text asset on the first call made while the popup exists, then stay cached. With
 * chances 1 and 3, a roll of 0 shows the first and 1 to 3 the second.
 */
using System.Collections.Generic;
using Boomlagoon.JSON;
using UnityEngine;

/// <summary>
/// The special offers that ship in Resources/Offers.json. Trigger shows one of them, picked by its chance.
/// </summary>
public static class SpecialSaleManager
{
    static List<OfferData> offers;

    public static void Trigger(SpecialSaleZone zone)
    {
        if (!SpecialOfferPopup.PopupExists()) return;
        if (offers == null)
        {
            offers = new List<OfferData>();
            foreach (JSONValue v in JsonObject.Parse(Resources.Load<TextAsset>("Offers").text).GetArray("offers"))
            {
                offers.Add(OfferData.DeserializeJson(v.Obj));
            }
        }
        int total = 0;
        foreach (OfferData offer in offers) total += offer.chance;
        // When the list is empty or all chances are zero, Range(0, 0) gives 0 and no offer is
        // shown.
        int roll = Random.Range(0, total);
        foreach (OfferData offer in offers)
        {
            roll -= offer.chance;
            if (roll < 0)
            {
                SpecialOfferPopup.ShowPopup(offer);
                return;
            }
        }
    }
}

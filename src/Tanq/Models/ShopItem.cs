/*
 * A serializable shop entry with name, icon and price strings plus an interactable flag, and a
 * UIWidgets list view that binds these entries to ShopItemController items.
 */
using System;
using UIWidgets;
using UnityEngine;

namespace Tanq.Models
{
    [Serializable]
    public class ShopItem
    {
        public string Name;
        public string Icon;
        public string Price;

        public bool Interactable;
    }

    public class ShopView: ListViewCustom<ShopItemController, ShopItem>
    {
    }
}

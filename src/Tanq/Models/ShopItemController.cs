using UIWidgets;
using UnityEngine;
using UnityEngine.UI;

namespace Tanq.Models
{
    /// <summary>
    /// A ShopView row: the item's name, icon and price.
    /// </summary>
    public class ShopItemController : ListViewItem, IViewData<ShopItem>
    {
        public Text Name;
        public Image Icon;
        public Text Price;

        public void SetData(ShopItem item)
        {
            Name.text = item.Name;
            Icon.sprite = Resources.Load<Sprite>(item.Icon);
            Price.text = item.Price;
        }
    }
}

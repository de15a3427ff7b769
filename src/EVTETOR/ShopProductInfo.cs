/*
 * Shows a product's name, description and icon, taking the sprite from the shop panel's
 * getSpriteByDTO so it matches the list entry.
 */
using UnityEngine;
using UnityEngine.UI;

namespace EVTETOR
{
    public class ShopProductInfo : MonoBehaviour
    {
        public Text txtNameTitle;
        public Text txtDesception;
        public Image imgIconSprite;
        public void SetInfo(DataProductDTO productDTO)
        {
            txtNameTitle.text = productDTO.ProductName;
            txtDesception.text = productDTO.Desception;
            imgIconSprite.sprite = UI_GamePlay.instance.panelShop.getSpriteByDTO(productDTO);
        }
    }
}

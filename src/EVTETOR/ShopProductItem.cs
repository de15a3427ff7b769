/*
 * A single shop entry. SetInfoItem stores the product and shows either a buy button with the
 * price, for a product not yet owned, or a selection toggle, for one already owned. Buying goes
 * through the shared yes/no panel, and confirming runs ActionBuy against the player's gold in
 * DataGame. A click anywhere on the entry, or on its toggle button, asks the shop panel to select
 * this product.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace EVTETOR
{
    public class ShopProductItem : MonoBehaviour, IPointerClickHandler
    {
        public Text txtName;
        public Image imgIcon;
        public GameObject btnBuy;
        public GameObject toggleSelectGroup;
        public GameObject toggleSelectCheck;
        public Text txtPrice;

        private DataProductDTO myDTO;
        public void SetInfoItem(DataProductDTO dtoProduct)
        {
            myDTO = dtoProduct;
            txtName.text = dtoProduct.ProductName;

            imgIcon.sprite = UI_GamePlay.instance.panelShop.getSpriteByDTO(dtoProduct);

            if (dtoProduct.isPurchase)
            {
                toggleSelectGroup.SetActive(true);
                btnBuy.SetActive(false);
                // The check mark follows isSelectByInfo, so an owned product that is currently
                // selected shows as checked.
                toggleSelectCheck.SetActive(dtoProduct.isSelectByInfo);
            }
            else
            {
                txtPrice.text = dtoProduct.Price.ToString();
                btnBuy.SetActive(true);
                toggleSelectGroup.SetActive(false);
            }
        }

        public void ButtonBuy()
        {
            // The purchase waits for confirmation: ActionBuy runs only if the player presses Yes.
            UI_GamePlay.instance.panelYesNo.ShowPanelAction("Buy " + myDTO.ProductName + " with "+myDTO.Price+" Gold?", ActionBuy);
            SingletonParent<SoundControl>.instance.PlaySoundFX(CATEGORYSOUND.FX_ButtonClick);
        }

        private void ActionBuy()
        {
            // Gold equal to the price is enough, so 100 gold buys a 100-gold item and leaves 0.
            // Gold is deducted first, then the shop records the purchase and the gold label is
            // refreshed.
            if (myDTO.Price <= SingletonParent<DataGame>.instance.MyGold)
            {
                SingletonParent<DataGame>.instance.MyGold -= myDTO.Price;
                UI_GamePlay.instance.panelShop.PurchaseProduct(myDTO);
                UI_GamePlay.instance.UpdateGold();
            }
            else
            {
                UI_GamePlay.instance.panelPopup.ShowMyPanel("Not enough gold!");
            }
        }

        public void ButtonToggle()
        {
            UI_GamePlay.instance.panelShop.SetSelectProduct(myDTO);
            SingletonParent<SoundControl>.instance.PlaySoundFX(CATEGORYSOUND.FX_ButtonClick);
        }

        // event click canvas
        public void OnPointerClick(PointerEventData eventData)
        {
            ButtonToggle();
        }

    }
}

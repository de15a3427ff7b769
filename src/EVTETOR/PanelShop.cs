using UnityEngine;

namespace EVTETOR{
	/// <summary>
	/// The shop: one row a product, bought with gold, and the selected product's info.
	/// </summary>
	public class PanelShop : MonoBehaviour, IPanelAnim {
		public ShopProduct shopProduct;
		public ShopProductInfo shopProductInfo;
		public Sprite[] lstSpriteIcon;
		private bool isInitShop;
		/// <summary>
		/// The rows are made the first time and redrawn after that.
		/// </summary>
		public void ShowPanel(){
			DataGame dataGame = SingletonParent<DataGame>.instance;
			gameObject.SetActive (true);
			if (!isInitShop) {
				shopProduct.InitShop (dataGame.getListProduct ());
				isInitShop = true;
			} else {
				shopProduct.ReloadProductUI (dataGame.getListProduct ());
			}
			shopProductInfo.SetInfo (dataGame.getProductSelect ());
		}
		public void HidePanel(){
			gameObject.SetActive (false);
		}
		public void EndAnim(){
			HidePanel ();
		}
		public void ButtonClose(){
			HidePanel ();
			SingletonParent<SoundControl>.instance.PlaySoundFX (CATEGORYSOUND.FX_ButtonClick);
		}
		public Sprite getSpriteByDTO(DataProductDTO dto){
			for (int i = 0; i < lstSpriteIcon.Length; i++) {
				if (lstSpriteIcon [i].name == dto.SpriteIconName) {
					return lstSpriteIcon [i];
				}
			}
			return null;
		}
		public void PurchaseProduct(DataProductDTO dto){
			SingletonParent<DataGame>.instance.PurchaseProduct (dto.ProductID);
			shopProduct.ReloadProductUI (SingletonParent<DataGame>.instance.getListProduct ());
		}
		public void SetSelectProduct(DataProductDTO dto){
			SingletonParent<DataGame>.instance.SetSelectProduct (dto.ProductID);
			shopProduct.ReloadProductUI (SingletonParent<DataGame>.instance.getListProduct ());
			shopProductInfo.SetInfo (dto);
		}
	}
}

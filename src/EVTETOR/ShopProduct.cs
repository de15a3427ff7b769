/*
 * Builds the shop list from product data. The template objShopItem becomes the first entry, and
 * one clone under parent is made for each further product; all of them go into lstShopProductItem
 * in data order. ReloadProductUI refreshes these entries by index, so it expects the same order
 * and no more products than InitShop created.
 */
using System.Collections.Generic;
using UnityEngine;

namespace EVTETOR
{
    public class ShopProduct : MonoBehaviour
    {
        public GameObject objShopItem;
        public Transform parent;
        private List<GameObject> lstShopProductItem=new List<GameObject>();
        
        public void InitShop(List<DataProductDTO> lstDataProduct)
        {
            objShopItem.SetActive(true);
            // Index 0 is read directly, so an empty list throws here.
            objShopItem.GetComponent<ShopProductItem>().SetInfoItem(lstDataProduct[0]);
            lstShopProductItem.Add(objShopItem);

            for (int i = 1; i < lstDataProduct.Count; i++)
            {
                GameObject temp = Instantiate(objShopItem, Vector3.zero, Quaternion.identity);
                temp.transform.SetParent(parent);
                temp.transform.localScale = Vector3.one;
                temp.SetActive(true);
                temp.GetComponent<ShopProductItem>().SetInfoItem(lstDataProduct[i]);
                lstShopProductItem.Add(temp);
            }
        }

        public void ReloadProductUI(List<DataProductDTO> lstDataProduct)
        {
            for (int i = 0; i < lstDataProduct.Count; i++)
            {
                lstShopProductItem[i].GetComponent<ShopProductItem>().SetInfoItem(lstDataProduct[i]);
            }
        }
    }
}

/*
 * Each time it is enabled, counts restaurant products that are unpurchased, available and
 * affordable in standard currency, then shows the number or hides itself.
 */
using UnityEngine;
using UnityEngine.UI;
using Purchasing;

public class RestaurantAvailableItemCount : MonoBehaviour {

    public Text countText;

    void OnEnable()
    {
        int count = 0;

        for(int i = 0; i < ProductList.RestaurantCatergories.Count; i++)
        {
            for(int j = 0; j < ProductList.RestaurantCatergories[i].products.Count; j++)
            {
                if(!ProductList.RestaurantCatergories[i].products[j].IsPurchased() && Bank.Amount(Currency.Standard) >= ProductList.RestaurantCatergories[i].products[j].Price(Currency.Standard) && ProductList.RestaurantCatergories[i].products[j].GetState() == ProductState.Available)
                {
                    count++;
                }
            }
        }

        // At zero the whole object is deactivated, so it stays hidden until something enables it
        // again, which triggers a recount.
        if(count <= 0)
        {
            gameObject.SetActive(false);
        }
        else
        {
            countText.text = count.ToString();
        }
    }

}

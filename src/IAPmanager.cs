/*
 * Adds the given amount to the coin total in PlayerPrefs, the same saved total that
 * GameController.UpdateCoins changes; negative amounts subtract.
 */
using UnityEngine;

public class IAPmanager : MonoBehaviour
{   
    public void UpdateCoins(float change){
        float Coins;
        Coins = PlayerPrefs.GetFloat( "Coins" );
        Coins = Coins + change;
        PlayerPrefs.SetFloat( "Coins", Coins);
    }
}

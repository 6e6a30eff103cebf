/*
 * Caches the nearest M1ProductContainer, searching this object first and then its parents; Finish
 * passes the call on to it.
 */
using UnityEngine;

public class PurchaseAnim : MonoBehaviour
{
    Animator _anim;
    UI.Shop.MarketTab_02.M1ProductContainer _container;
    
    void Awake()
    {
        _anim = GetComponent<Animator>();
        _container = GetComponentInParent<UI.Shop.MarketTab_02.M1ProductContainer>();
    }

    public void Finish()
    {
        _container.Finish();
    }
}

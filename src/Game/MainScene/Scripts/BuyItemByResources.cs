/*
 * Unity component that exposes a resource type, set in the Inspector, for a buy button.
 */
using UnityEngine;

public class BuyItemByResources : MonoBehaviour {

    [SerializeField]
    private ResourceType resourceType;

    void OnClickBtnBuy()
    {

    }
}

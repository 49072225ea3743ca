/*
 * Writes the item's Price string into the sibling Text each time the object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class ShopItemPrice : MonoBehaviour {

	public ShopItem item;

	private void OnEnable () {
		GetComponent<Text>().text = item.Price;
	}
}

/*
 * Forwards the shop's selected item to a UnityEvent wired in the inspector. This happens at Start
 * and whenever ShopItems raises SelectedItemChanged while this component is enabled. With no
 * selected item it logs a warning and invokes nothing.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

namespace Assets.com.cyborgAssets.shop
{
	/// <summary>
	/// Serializable so the inspector can show the event and have listeners wired to it.
	/// </summary>
	[Serializable]
	public class UpdateShopSingleItemEvent : UnityEvent<ShopSingleItem>{}

	public class BlankShopHandler : MonoBehaviour
	{

		public ShopItems shopItemsScriptableObject;
		public UpdateShopSingleItemEvent OnShopSingleItemUpdated;

		void OnEnable()
		{
			ShopItems .SelectedItemChanged += OnSelectedItemChanged;
		}

		void OnDisable()
		{
			ShopItems .SelectedItemChanged -= OnSelectedItemChanged;
		}

		void OnSelectedItemChanged()
		{
			UpdatePlayerArtToStoreSelectedItem ();
		}

		void Start ()
		{
			UpdatePlayerArtToStoreSelectedItem ();
		}

		[EditorButton]
		public void UpdatePlayerArtToStoreSelectedItem()
		{
			ShopSingleItem shopSingleItem = shopItemsScriptableObject.GetSelectedItem ();
			if (shopSingleItem == null)
			{
				Debug .LogWarning("no selected item in shop");
				return;
			}
			OnShopSingleItemUpdated .Invoke (shopSingleItem);
		}
	}
}

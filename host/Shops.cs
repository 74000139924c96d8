/*
 * Builds the lobby's coin shop, the gun and character shops, and the new and old fish books. Each
 * list has the same shape: a list camera, a table whose UITable sets cell size and columns, and a
 * row registered as a "Host/..." prefab for the list script to copy. CoinShop and Book put popups
 * straight into the lobby manager's Menus, while ListShop returns its shop for the caller to
 * store.
 */
using UnityEngine;
using static Build;

public static partial class Scenes
{
	/// <summary>The coin shop, its rows under "CoinListCamera", and the VIP popups.</summary>
	static GameObject CoinShop(GameObject parent, UIManager_GARNEREL ui)
	{
		NewCoinShopUI_Set shop = Go("NewCoinShop", parent, false).AddComponent<NewCoinShopUI_Set>();
		Button("CoinShopBackButton", shop.gameObject, shop.gameObject);
		Button("VIPButton", shop.gameObject, shop.gameObject);
		shop.BuyPopup = Go("BuyPopup", shop.gameObject, false);
		Button("BuyYesButton", shop.BuyPopup, shop.gameObject);
		Button("CoinBuyBackButton", shop.BuyPopup, shop.gameObject);
		shop.BuyPopupCoinLabel = Label("BuyPopupCoinLabel", shop.BuyPopup, "");
		shop.BuyPopupCoastLabel = Label("BuyPopupCoastLabel", shop.BuyPopup, "");
		shop.BuyPopupInfoLabel = Label("BuyPopupInfoLabel", shop.BuyPopup, "");
		// The VIP popups sit under the shared parent rather than the coin shop, and they take
		// Menus slots 17 and 18.
		shop.VIPBuyPopup = Go("VIPBuyPopup", parent, false);
		shop.VIPUsePopup = Make<VIPUsePopupUI_Set>("VIPUsePopup", parent, false).gameObject;
		ui.Menus[17] = shop.VIPBuyPopup;
		ui.Menus[18] = shop.VIPUsePopup;
		foreach (GameObject vip in new[] { shop.VIPBuyPopup, shop.VIPUsePopup })
			foreach (string b in new[] { "YesButton", "NoButton" }) Button(b, vip, vip, "Label");
		VIPBuyPopupUI_Set buy = shop.VIPBuyPopup.AddComponent<VIPBuyPopupUI_Set>();
		// These lookups need the buttons above to exist.
		buy.YesButton = shop.VIPBuyPopup.transform.Find("YesButton/Label").GetComponent<UILabel>();
		buy.NoButton = shop.VIPBuyPopup.transform.Find("NoButton/Label").GetComponent<UILabel>();
		Wire(buy);
		shop.pushPopup = Go("pushPopup", shop.gameObject, false);
		shop.pushLabel = Label("pushLabel", shop.pushPopup, "");
		Button("CoinShopBackButton", shop.pushPopup, shop.gameObject);

		// The table's grandparent is the anchor "CoinShopList". It becomes the list and starts
		// hidden.
		GameObject table = AnchoredTable(parent, "CoinShopList", "CoinList", "CoinTable", 0.5f, 1);
		GameObject list = table.transform.parent.parent.gameObject;
		list.SetActive(false);
		// The camera goes under the anchor, so it hides and shows with the list.
		ListCamera("CoinListCamera", list);
		GameObject row = Go("CoinItem");
		row.AddComponent<BoxCollider>();
		row.AddComponent<UIDragCamera>();
		Wire(row.AddComponent<CoinListItem_Set>());
		Button("1Button", row, row);
		// CoinListMake on the table copies the "Host/CoinItem" prefab.
		table.AddComponent<CoinListMake>().ListItem = Prefab("Host/CoinItem", row);
		shop.CoinShopList = list;
		ui.CoinShopList = list;
		// Wired last, so every hand-set field stays.
		Wire(shop);
		return shop.gameObject;
	}

	/// <summary>A row of the gun or character list: its button, labels and sprites.</summary>
	static GameObject ShopRow<T>(string name, string button) where T : Component, new()
	{
		// The button child gets a ButtonManager with no target. The row is registered as "Host/"
		// plus its name, such as "Host/GunItem".
		GameObject row = Go(name);
		GameObject b = Go(button, row);
		b.AddComponent<ButtonManager_GARNEREL>();
		b.AddComponent<UIDragCamera>();
		Wire(row.AddComponent<T>());
		return Prefab("Host/" + name, row);
	}

	/// <summary>The gun or character shop: its list camera, and its table of rows (kind "Gun" or "Character").</summary>
	static GameObject ListShop<TShop, TList, TRow>(string kind, GameObject parent, GameObject lobby)
		where TShop : Component, new() where TList : Component, new() where TRow : Component, new()
	{
		GameObject shop = Make<TShop>(kind + "Shop", parent, false).gameObject;
		if (lobby != null) Button(kind + "ShopBackButton", shop, lobby);
		ListCamera(kind + "ListCamera", shop);
		GameObject table = Go(kind + "Table", shop);
		Table(table, 0.6f, 1);
		typeof(TList).GetField("ListItem").SetValue(table.AddComponent<TList>(), ShopRow<TRow>(kind + "Item", kind + "Button"));
		return shop;
	}

	/// <summary>The fish book ("NewBook", cells under "BookListCamera2") and the older list ("BookListCamera1").</summary>
	static void Book(GameObject parent, UIManager_GARNEREL ui)
	{
		NewBookUI_Set book = Make<NewBookUI_Set>("NewBook", parent, false);
		// Both book buttons send to the lobby manager.
		Button("BookBackButton", book.gameObject, ui.gameObject);
		Button("OldBookButton", book.gameObject, ui.gameObject);
		GameObject cam = ListCamera("BookListCamera2", book.gameObject);
		// Lays the cells out in four columns of 0.3 units.
		GameObject table = AnchoredTable(book.gameObject, "NewBookAnchor", "BookList_New", "BookTable1", 0.3f, 4);
		GameObject cell = Go("BookCell");
		cell.AddComponent<UIDragCamera>();
		cell.AddComponent<ButtonManager_GARNEREL>();
		NewBookListItem_Set item = cell.AddComponent<NewBookListItem_Set>();
		item.SelectBox = Sprite("SelectBox", cell, "book_select");
		Wire(item);
		// Wire creates GameObject fields inactive, so body1 is turned on here. NewBookListItem_Set
		// must declare body1, or this line throws.
		item.body1.SetActive(true);
		NewBookListMake make = table.AddComponent<NewBookListMake>();
		make.ListItem = Prefab("Host/BookCell", cell);
		make.ListCamera = cam;
		ScrollBar_GARNEREL bar = book.gameObject.AddComponent<ScrollBar_GARNEREL>();
		bar.verticalScroll = Go("BookScroll", book.gameObject).AddComponent<UIScrollBar>();
		bar.Target = table.GetComponent<UIPanel>();
		bar.viewCam = cam.GetComponent<Camera>();
		// Counts 32 cells to a screen.
		bar.ScreenItemNum = 32;
		ui.Menus[UIManager_GARNEREL.BOOK] = book.gameObject;

		BookUI_Set old = Make<BookUI_Set>("OldBook", parent, false);
		Button("OldBookBackButton", old.gameObject, ui.gameObject);
		GameObject oldCam = ListCamera("BookListCamera1", old.gameObject);
		GameObject oldTable = AnchoredTable(old.gameObject, "BookAnchor", "BookList", "BookTable", 0.5f, 1);
		GameObject row = Go("BookItem");
		row.AddComponent<UIDragCamera>();
		Wire(row.AddComponent<BookListItem_Set>());
		// These body children, like the mail row's, come from Wire and start inactive.
		foreach (string body in new[] { "body1", "body2", "body3" }) row.transform.Find(body).gameObject.SetActive(true);
		Book1List_Set list = oldTable.AddComponent<Book1List_Set>();
		// The list copies the "Host/BookItem" prefab and drags with its own camera.
		list.ListItem = Prefab("Host/BookItem", row);
		list.ListCamera = oldCam;
		ui.Menus[UIManager_GARNEREL.OLDBOOK] = old.gameObject;
	}
}

/*
 * Loads the shop product table into ShopProductInfo objects keyed by UID and answers shop-screen
 * queries over it. LoadShopData reads up to 39 comma-separated columns per row and keeps only rows
 * whose device type is Android (0). It also records the highest sub-category seen for each
 * category in CategoryMaxSubIndex. GetList, GetListByCategory and GetShopHotItemList filter open
 * products, and the first two sort their results by OrderValue through OrderComparer. Initialize
 * must run before any query, and callers receive the stored objects themselves, not copies.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

public class PriceProperty
{
    public short ProductCount;   // 골드, 스타이면 구매량, 아이템이면 유통기한 (0:무제한, 15:15일)
    public int ProductPrice;        // 가격
};

public class SShopEvent
{
    /// <summary>
    ///  샵 UID
    /// </summary>
    public int nShopUID;
    /// <summary>
    /// 상품 더해진 가격
    /// </summary>
    public int[] nPrice = new int[3];
    /// <summary>
    /// 할인율
    /// </summary>
    public int nSale = new int();
}

public class ShopProductInfo
{
    /// <summary>
    /// The values run 0 to 3 in declared order. BuyMethod holds them as a raw byte parsed from the
    /// table.
    /// </summary>
    public enum E_SHOP_BUY_METHOD { E_INVALID = 0, E_GAME_POINT, E_CASH, E_MILEAGE };
    public enum E_SHOP_DEVICE_TYPE
    {
        /// <summary>
        /// eSDT_ANDROID follows -1 and so equals 0. The loader compares it, cast to byte, with
        /// btDeviceType, so a row needs 0 in that column to be loaded.
        /// </summary>
        eSDT_NONE = -1, eSDT_ANDROID, eSDT_IPHONE = 4
    };

    public uint UID;
    public byte btDeviceType;
    public byte Category;    // 캐쉬, 아이템, 랜덤 패키지
    public byte SubCategory;    // 랜덤, 가격 순서
    public string ProductName;
    public byte BuyMethod;           // 구매 방법
    /// <summary>
    /// The three slots start null and are filled by LoadShopData or by Copy.
    /// </summary>
    public PriceProperty[] arrPriceProperty = new PriceProperty[3];   // 아이템 개수, 가격2.1 구조체 품목
    public enum E_SHOP_BONUS_TYPE { eSBT_NONE = 0, eSBT_GOLD, eSBT_STAR, eSBT_ITEM };
    public E_SHOP_BONUS_TYPE eBonusType;
    public int[] nBonusItem = new int[3];
    public int[] nBonusItemCount = new int[3];
    public string ProductDesc;
    public string ProductIcon;
    public bool IsOpen;
    public byte isPopular;
    public byte OrderValue;
    public int nDestPick;
    public int ItemUID;               // 아이템 번호 CL_Item 참조
    public int InvenCheckType;
    /// <summary>
    /// A value above 0 is what makes LoadShopData keep nPrimeCost. With 0 the prime costs stay
    /// {0,0,0}.
    /// </summary>
    public int nSale = new int();
    public int[] nBonusMileage = { 0, 0, 0 };
    public int[] nPrimeCost = { 0, 0, 0 };
    public int[] nPackagePrice = { 0, 0, 0 };
    public int eventCategory;
    public int nBuyDescTextUID;
    public bool m_bLimitedItem;
    public double m_dtLimitedTime;
    public byte m_btShopType;
    public int m_nRemainItemcount;

    /// <summary>
    /// Copies field by field with fresh PriceProperty objects, so the copy's tiers stay independent
    /// of src. The limited-sale fields are not copied.
    /// </summary>
    public void Copy(ShopProductInfo src)
    {
        UID = src.UID;
        btDeviceType = src.btDeviceType;
        Category = src.Category;
        SubCategory = src.SubCategory;
        ProductName = src.ProductName;
        BuyMethod = src.BuyMethod;
        for (int i = 0; i < 3; ++i)
        {
            // src.arrPriceProperty[i] is read without a null check, so src must have all three
            // tiers filled, as every row from LoadShopData has.
            arrPriceProperty[i] = new PriceProperty();
            arrPriceProperty[i].ProductCount = src.arrPriceProperty[i].ProductCount;
            arrPriceProperty[i].ProductPrice = src.arrPriceProperty[i].ProductPrice;
        }
        eBonusType = src.eBonusType;
        for (int i = 0; i < 3; ++i)
        {
            nBonusItem[i] = src.nBonusItem[i];
            nBonusItemCount[i] = src.nBonusItemCount[i];
        }
        ProductDesc = src.ProductDesc;
        ProductIcon = src.ProductIcon;
        IsOpen = src.IsOpen;
        isPopular = src.isPopular;
        OrderValue = src.OrderValue;
        nDestPick = src.nDestPick;
        ItemUID = src.ItemUID;
        InvenCheckType = src.InvenCheckType;
        nSale = src.nSale;
        for (int h = 0; h < 3; ++h)
        {
            nBonusMileage[h] = src.nBonusMileage[h];
            nPrimeCost[h] = src.nPrimeCost[h];
        }
        for (int j = 0; j < 3; ++j)
        {
            nPackagePrice[j] = src.nPackagePrice[j];
        }
        eventCategory = src.eventCategory;
        nBuyDescTextUID = src.nBuyDescTextUID;
    }
    /// <summary>
    /// Returns true only when the product is limited, has time left, has stock and is open. The
    /// checks run in that order and the first one that fails returns false. Example:
    /// m_dtLimitedTime 100 and fCurTime 40 leave 60; with m_nRemainItemcount 3 and IsOpen set, the
    /// result is true. At fCurTime 100 the difference is 0 and the result is false.
    /// </summary>
    public bool IsAbleLimitedList(float fCurTime)
    {
        if (!m_bLimitedItem)
        {
            return false;
        }

        // The double is narrowed to float, so the subtraction with fCurTime happens in float.
        // fCurTime must use the same time scale as m_dtLimitedTime.
        float fLimitTime = (float)m_dtLimitedTime;
        float fLimitedTime = fLimitTime - fCurTime;
        if (fLimitedTime <= 0.0f)
        {
            return false;
        }

        if (m_nRemainItemcount <= 0)
        {
            return false;
        }

        if (!IsOpen)
        {
            return false;
        }


        return true;
    }
};

internal class OrderComparer : IComparer<ShopProductInfo>
{
    /// <summary>
    /// Orders ascending by OrderValue, and equal values compare as 0. Because List.Sort is not
    /// stable, products that share an OrderValue come back in no fixed order.
    /// </summary>
    public int Compare(ShopProductInfo x, ShopProductInfo y)
    {
        if (x.OrderValue < y.OrderValue) // 상점 카테고리별 기획에서 줌
        {
            return -1;
        }
        if (x.OrderValue > y.OrderValue)
        {
            return 1;
        }
        return 0;
    }
}

public class BShopTBL : ClassObject
{
    private Dictionary<uint, ShopProductInfo> m_dicShopDataList;

    /// <summary>
    /// Indexed by Category, each slot holds the largest SubCategory seen among Android rows,
    /// whether or not they are open. With only ten slots, a Category of 10 or more throws
    /// IndexOutOfRangeException during loading.
    /// </summary>
    public byte[] CategoryMaxSubIndex;

    public BShopTBL()
    {
        m_dicShopDataList = new Dictionary<uint, ShopProductInfo>();
        CategoryMaxSubIndex = new byte[10];
    }
    ~BShopTBL()
    {
        m_dicShopDataList = null;
    }

    public override int GetClassType()
    {
        return 26;
    }

    public bool Initialize(string tblName)
    {
        return LoadShopData(tblName);
    }

    public List<ShopProductInfo> GetList(byte btCategory)
    {
        // Category 0 takes every open product with isPopular 1, whatever its own Category. Any
        // other value takes open Android products of exactly that Category. The result is a new
        // list, empty when nothing matches.
        List<ShopProductInfo> tempList = new List<ShopProductInfo>();
        foreach (KeyValuePair<uint, ShopProductInfo> item in m_dicShopDataList)
        {
            bool bIsCheck = false;
            if (item.Value.IsOpen)
            {
                // 공용 상점의 경우
                if (btCategory == 0)
                {
                    if (item.Value.isPopular == 1)   // 총할인~ 이벤트 할인은 무조건 isPopular 가 Yes 이다.
                    {// 타입이 1, 즉 총할인 ~ 이벤트 할인 카테고리 이면 이미지가 넓은 포맷을 이용해야 하므로 '0'을 별도로 만들어서 해당 '0'에 해당하는 ShopMainData.csv 참조해서
                     // 이미지 이름을 참조하여 데이터를 읽어 오는 선에서 해결 별도로 이미지를 만들어야 할수도.
                        bIsCheck = true;
                    }
                }
                else
                {
                    if (item.Value.Category == btCategory &&
                        item.Value.btDeviceType == (byte)ShopProductInfo.E_SHOP_DEVICE_TYPE.eSDT_ANDROID)
                    {
                        bIsCheck = true;
                    }
                }

            }

            if (bIsCheck == true)
            {
                tempList.Add(item.Value);
            }
        }
        tempList.Sort(new OrderComparer()); // 마지막으로 소트를.
        return tempList;
    }

    // 주신 카테고리를 정보들의 리스트화.
    public List<ShopProductInfo> GetListByCategory(byte btCategory, byte btSubCategory)
    {
        // Applies the same filter as GetList and additionally requires SubCategory to equal
        // btSubCategory. Example: category 0 with sub-category 2 returns open products with
        // isPopular 1 whose SubCategory is 2, whatever their Category.
        List<ShopProductInfo> tempList = new List<ShopProductInfo>();
        foreach (KeyValuePair<uint, ShopProductInfo> item in m_dicShopDataList)
        {
            bool bIsCheck = false;
            if (item.Value.IsOpen)
            {
                if (btCategory == 0)
                {
                    if (item.Value.isPopular == 1)   // 총할인~ 이벤트 할인은 무조건 isPopular 가 Yes 이다.
                    {// 타입이 1, 즉 총할인 ~ 이벤트 할인 카테고리 이면 이미지가 넓은 포맷을 이용해야 하므로 '0'을 별도로 만들어서 해당 '0'에 해당하는 ShopMainData.csv 참조해서
                     // 이미지 이름을 참조하여 데이터를 읽어 오는 선에서 해결 별도로 이미지를 만들어야 할수도.
                        bIsCheck = true;
                    }
                }
                else
                {
                    if (item.Value.Category == btCategory &&
                        item.Value.btDeviceType == (byte)ShopProductInfo.E_SHOP_DEVICE_TYPE.eSDT_ANDROID)
                    {
                        bIsCheck = true;
                    }
                }
            }
            if (bIsCheck == true)
            {
                if (item.Value.SubCategory == btSubCategory)
                {
                    tempList.Add(item.Value);
                }
            }
        }
        tempList.Sort(new OrderComparer());
        return tempList;
    }


    public bool GetShopData(uint UID, out ShopProductInfo pData)
    {
        // On a miss, pData is left null and false is returned.
        if (m_dicShopDataList.TryGetValue(UID, out pData))
        { // 샵데이터를 구했다.
            return true;
        }
        return false;
    }

    public byte GetSubCategoryByShopUID(uint UID)
    {
        // Scans the stored values for a matching UID and returns its SubCategory. An unknown UID
        // yields 1, the same result as a product whose SubCategory is 1.
        foreach (KeyValuePair<uint, ShopProductInfo> item in m_dicShopDataList)
        {
            if (item.Value.UID == UID)
            {
                return item.Value.SubCategory;
            }
        }
        return 1;
    }

    private bool LoadShopData(string tblName)
    {
        TextAsset textAsset = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;   // Path  Name
        if (textAsset == null)
        {
            Debug.LogError(" BShopTBL LoadData Resource Error!! : " + tblName);
            return false;
        }
        MemoryStream file = new MemoryStream(((TextAsset)textAsset).bytes);
        StreamReader reader = new StreamReader(file, Encoding.UTF8);

        string line = null;
        while (reader.EndOfStream == false)
        {
            line = reader.ReadLine();
            bool bIsCheck = false;
            // Fields are split on every comma with no quote handling, so names and descriptions
            // cannot contain commas. A non-numeric field makes Parse throw, and a row with fewer
            // columns than are read throws IndexOutOfRangeException.
            string[] tkn = line.Split(","[0]);

            int i = 0;
            ShopProductInfo bGoldExpInfo = new ShopProductInfo();
            bGoldExpInfo.UID = uint.Parse(tkn[i++]);
            bGoldExpInfo.btDeviceType = byte.Parse(tkn[i++]);
            bGoldExpInfo.Category = byte.Parse(tkn[i++]);
            bGoldExpInfo.SubCategory = byte.Parse(tkn[i++]);
            bGoldExpInfo.ProductName = tkn[i++];
            bGoldExpInfo.BuyMethod = byte.Parse(tkn[i++]);

            // 안드로이드일? 애플일?
            if (bGoldExpInfo.btDeviceType == (byte)ShopProductInfo.E_SHOP_DEVICE_TYPE.eSDT_ANDROID)
            {
                bIsCheck = true;
            }
            // 아닐 경우는 패스
            if (bIsCheck == false)
            {
                continue;
            }

            // This runs before the price columns are parsed, so a row that later fails to parse
            // has already raised the maximum.
            if (CategoryMaxSubIndex[bGoldExpInfo.Category] < bGoldExpInfo.SubCategory)
            {
                CategoryMaxSubIndex[bGoldExpInfo.Category] = bGoldExpInfo.SubCategory;
            }
            for (int j = 0; j < 3; ++j)
            {
                bGoldExpInfo.arrPriceProperty[j] = new PriceProperty();
                bGoldExpInfo.arrPriceProperty[j].ProductCount = short.Parse(tkn[i++]);
                bGoldExpInfo.arrPriceProperty[j].ProductPrice = int.Parse(tkn[i++]);
            }
            // The number is cast to the enum without a range check, so a value outside 0 to 3 is
            // kept as an undeclared enum value.
            bGoldExpInfo.eBonusType = (ShopProductInfo.E_SHOP_BONUS_TYPE)uint.Parse(tkn[i++]);
            for (int j = 0; j < 3; ++j)
            {
                bGoldExpInfo.nBonusItem[j] = int.Parse(tkn[i++]);
                bGoldExpInfo.nBonusItemCount[j] = int.Parse(tkn[i++]);
            }
            bGoldExpInfo.ProductDesc = tkn[i++];
            bGoldExpInfo.ProductIcon = tkn[i++];
            // Only exactly 1 opens a product; 0, 2 or any other number leaves it closed.
            bGoldExpInfo.IsOpen = (byte.Parse(tkn[i++]) == 1) ? true : false;
            bGoldExpInfo.isPopular = byte.Parse(tkn[i++]);   // 총할인~ 이벤트 할인은 무조건 isPopular 가 Yes 이다.
            bGoldExpInfo.OrderValue = byte.Parse(tkn[i++]);
            bGoldExpInfo.nDestPick = int.Parse(tkn[i++]);
            bGoldExpInfo.ItemUID = int.Parse(tkn[i++]);
            bGoldExpInfo.InvenCheckType = int.Parse(tkn[i++]);
            bGoldExpInfo.nSale = int.Parse(tkn[i++]);

            // Example: nSale 10 followed by "500,900,1500" stores those three prime costs. With
            // nSale 0 they are parsed and discarded, and nPrimeCost stays {0,0,0}.
            if (bGoldExpInfo.nSale > 0)
            {
                bGoldExpInfo.nPrimeCost[0] = int.Parse(tkn[i++]);
                bGoldExpInfo.nPrimeCost[1] = int.Parse(tkn[i++]);
                bGoldExpInfo.nPrimeCost[2] = int.Parse(tkn[i++]);
            }
            else // 할인율이 0인 경우 원가를 저장할 필요가 없다.
            {
                // The discarded parses still advance i, so the mileage and package columns stay
                // aligned. A non-numeric value here still throws.
                int.Parse(tkn[i++]);
                int.Parse(tkn[i++]);
                int.Parse(tkn[i++]);
            }
            
            for (int j = 0; j < 3; ++j)
            {
                bGoldExpInfo.nBonusMileage[j] = int.Parse(tkn[i++]);
            }
            for (int j = 0; j < 3; ++j)
            {
                bGoldExpInfo.nPackagePrice[j] = int.Parse(tkn[i++]);
            }

            bGoldExpInfo.eventCategory = int.Parse(tkn[i++]);
            bGoldExpInfo.nBuyDescTextUID = int.Parse(tkn[i++]);
            // Add throws ArgumentException on a repeated UID among Android rows.
            m_dicShopDataList.Add(bGoldExpInfo.UID, bGoldExpInfo);
        }

        Debug.LogWarning("-LoadRewardData " + tblName + " Loaded!!");

        reader.Close();
        file.Close();
        return true;
    }

    public void GetShopHotItemList(out List<ShopProductInfo> shopProductList)
    {
        // The out list is always newly created, never null. Matches are open Android products with
        // isPopular 1, added unsorted in dictionary enumeration order.
        shopProductList = new List<ShopProductInfo>();
        foreach (KeyValuePair<uint, ShopProductInfo> item in m_dicShopDataList)
        {

            bool bIsCheck = false;
            if (item.Value.IsOpen)
            {
                // 공용 상점의 경우
                {
                    if (item.Value.isPopular == 1   // hot 아이템.
                        && item.Value.btDeviceType == (byte)ShopProductInfo.E_SHOP_DEVICE_TYPE.eSDT_ANDROID)
                    {// 타입이 1, 즉 총할인 ~ 이벤트 할인 카테고리 이면 이미지가 넓은 포맷을 이용해야 하므로 '0'을 별도로 만들어서 해당 '0'에 해당하는 ShopMainData.csv 참조해서
                     // 이미지 이름을 참조하여 데이터를 읽어 오는 선에서 해결 별도로 이미지를 만들어야 할수도.
                        bIsCheck = true;
                    }
                }

                if (bIsCheck == true)
                {
                    shopProductList.Add(item.Value);
                }
            }
        }
    }
}

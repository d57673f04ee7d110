/*
 * Plain data record pairing an item UID with a numeric category.
 */
using UnityEngine;

public class HotItemInfo
{
    public uint itemUID;  // 상품정보(아이템 UID)
    public int nCategory;

    public HotItemInfo() { }
}

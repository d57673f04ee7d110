/*
 * Unity component storing a banner UID and its shop UID.
 */
using UnityEngine;

public class ShopBannerElement : MonoBehaviour
{
    public uint m_UID;
    public uint m_ShopUID;
}

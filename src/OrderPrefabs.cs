/*
 * Only holds SpriteRenderer references, grouped into protein, labaniyat, khoskbar and tanagholat
 * sets. It has no methods, so other components must drive these renderers.
 */
using UnityEngine;

public class OrderPrefabs : MonoBehaviour
{
    public SpriteRenderer sprOrderProtein;
    public SpriteRenderer sprValueProtein;

    public SpriteRenderer sprOrderLabaniyat;
    public SpriteRenderer sprTagLabaniyat;
    public SpriteRenderer sprValueLabaniyat;
    public SpriteRenderer[] sprLabaniyatArray;

    public SpriteRenderer[] sprOrderKhoskbarArray;
    public SpriteRenderer sprBasteKhoskbar;

    public SpriteRenderer[] sprTanagholatArray;
}

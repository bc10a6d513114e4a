// Small replacement of the minimap asset's item: HideItem takes it off the minimap.
using UnityEngine;

public class bl_MiniMapItem : MonoBehaviour
{
    public bool hidden;
    public void HideItem() { hidden = true; }
}

/********************************************************************
	Description:	大SKIN图
**********************************************************************/
using UnityEngine;

/// <summary>
/// Shows one texture as a large image; OnShow passes the texture in, and a click on the image
/// closes the panel.
/// </summary>
public class BigSkinPanel : BaseUI
{
    public UITexture bigSp;

    public override void OnShow(object param = null)
    {
        base.OnShow(param);
        // A param that is not a Texture gives null here, and that null is then assigned as the
        // image.
        Texture mainTexture = param as Texture;

        bigSp.gameObject.transform.position = Vector3.zero;
        BoxCollider shandCollider = bigSp.GetComponent<BoxCollider>();
        // HideBigSkin turns this collider off, so each show must turn it back on for clicks to
        // reach the image.
        shandCollider.enabled = true;
        bigSp.mainTexture = mainTexture;
        // Assigning onClick replaces any earlier handler, so showing the panel again does not
        // stack HideBigSkin calls.
        UIEventListener.Get(bigSp.gameObject).onClick = HideBigSkin;
    }

    private void HideBigSkin(GameObject go)
    {
        UIWidget shandWidget = bigSp.GetComponent<UIWidget>();

        BoxCollider shandCollider = bigSp.GetComponent<BoxCollider>();
        shandCollider.enabled = false;

        OnHide(true);
    }

    public override void OnHide(bool isDestroy)
    {
        base.OnHide(isDestroy);
    }
}

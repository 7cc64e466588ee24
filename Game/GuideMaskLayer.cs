/*
 * Surrounds one rectangle with five child sprites that Awake creates and keeps hidden until
 * CreateMask. CreateMask stores the atlas, lays a nearly transparent sprite over the lit
 * rectangle, and sizes four CommZheZao strips around it, measured from the parent's origin. The
 * top and bottom strips span the full reference width plus margin; the left and right strips only
 * span the lit rectangle's height. Sizes come from the first UIRoot found, using its manualWidth
 * and manualHeight widened by 80. Each sprite's BoxCollider is resized with it, and RemoveMask
 * hides all five without resetting them.
 */
using UnityEngine;

public class GuideMaskLayer : MonoBehaviour
{
    private UISprite spTop;
    private UISprite spRight;
    private UISprite spBottom;
    private UISprite spLeft;
    private UISprite spMiddle;
    private UIRoot root;
    private UIAtlas spatlas;
    private int bothHeight = 80;//上下或者左右多出来的一边有80像素   
    /// <summary>
    /// Each 80 is split evenly, so the strips reach 40 units beyond half the reference size on
    /// every side.
    /// </summary>
    private int bothWidth = 80;

    void Awake()
    {
        spTop = CreateGameObject("Top");
        spRight = CreateGameObject("Right");
        spBottom = CreateGameObject("Bottom");
        spLeft = CreateGameObject("Left");
        spMiddle = CreateGameObject("mm");
        // Supplies manualWidth and manualHeight for every strip size, so a UIRoot must exist when
        // CreateMask runs.
        root = GameObject.FindObjectOfType<UIRoot>();
        SetActive(false);
    }

    /// <summary>
    /// 创建四个遮罩
    /// </summary>
    /// <param name="LightPosition"></param>
    /// <param name="LightWidth"></param>
    /// <param name="lightHeight"></param>
    public void CreateMask(Vector3 LightPosition, int LightWidth, int lightHeight, UIAtlas atlas)
    {
        // Stored before the Set methods run, because each of them reads spatlas.
        spatlas = atlas;
        SetSpritParm(spMiddle, LightPosition, LightWidth, lightHeight);
        // Alpha 0.01 leaves the middle sprite almost invisible over the lit area, while its
        // collider is still sized to cover it.
        spMiddle.color = new Color(spMiddle.color.r, spMiddle.color.g, spMiddle.color.b, 0.01f); ;
        SetTop(LightPosition, LightWidth, lightHeight);
        SetBottom(LightPosition, LightWidth, lightHeight);
        SetRight(LightPosition, LightWidth, lightHeight);
        SetLeft(LightPosition, LightWidth, lightHeight);
        // Activates all five sprites, including the middle one that the Set methods do not
        // activate.
        SetActive(true);

    }

    public void RemoveMask()
    {
        SetActive(false);
    }

    /// <summary>
    /// 设置顶部遮罩
    /// </summary>
    /// <param name="LightPosition"></param>
    /// <param name="LightWidth"></param>
    /// <param name="lightHeight"></param>
    private void SetTop(Vector3 LightPosition, int LightWidth, int lightHeight)
    {
        int x = 0;
        int y = 0;
        int bothHeiHalf = 0;
        bothHeiHalf = (root.manualHeight + bothHeight);
        spTop.gameObject.SetActive(true);
        x = root.manualWidth + bothWidth;
        // Height from the light's top edge to the top margin. E.g. with manualHeight 640 (720 with
        // margin) and a light at y 100 of height 60: y = 360 - 30 - 100 = 230. The centre is 100 +
        // 115 + 30 = 245, so the strip spans 130 to 360, where 130 is the light's top edge.
        y = bothHeiHalf / 2 - lightHeight / 2 - (int)LightPosition.y;
        // Centred at x 0 so the full-width strip covers both sides; y / 2 and lightHeight / 2 use
        // integer division here.
        SetSpritParm(spTop, new Vector3(0, LightPosition.y + y / 2 + lightHeight / 2, LightPosition.z), x + 0, y + 0);
        spTop.atlas = spatlas;
        spTop.spriteName = "CommZheZao";
      

    }

    /// <summary>
    /// 设置底部遮罩
    /// </summary>
    /// <param name="LightPosition"></param>
    /// <param name="LightWidth"></param>
    /// <param name="lightHeight"></param>
    private void SetBottom(Vector3 LightPosition, int LightWidth, int lightHeight)
    {
        int x = 0;
        int y = 0;
        int bothHeiHalf = 0;
        bothHeiHalf = (root.manualHeight + bothHeight);
        spBottom.gameObject.SetActive(true);
        x = root.manualWidth + bothWidth;
        // Mirror of the top strip. With the same numbers, y = 360 - 30 + 100 = 430 and the centre
        // is -(215 + 30) + 100 = -145, spanning -360 to 70, the light's bottom edge.
        y = bothHeiHalf / 2 - lightHeight / 2 + (int)LightPosition.y;
        SetSpritParm(spBottom, new Vector3(0, -(y / 2f + lightHeight / 2f) + LightPosition.y, LightPosition.z), x + 0, y + 0);
        spBottom.atlas = spatlas;
        spBottom.spriteName = "CommZheZao";
    }

    /// <summary>
    /// 设置右边遮罩
    /// </summary>
    /// <param name="LightPosition"></param>
    /// <param name="LightWidth"></param>
    /// <param name="lightHeight"></param>
    private void SetRight(Vector3 LightPosition, int LightWidth, int lightHeight)
    {
        // Re-enabled on every call, because a zero-height light disables it below.
        spRight.enabled = true;
        int x = 0;
        int y = 0;
        int bothWidthHaif = 0;
        bothWidthHaif = (root.manualWidth + bothWidth);
        spRight.gameObject.SetActive(true);
        // Width from the light's right edge to the margin. E.g. with manualWidth 960 (1040 with
        // margin) and a light at x 200 of width 100: x = 520 - 200 - 50 = 270. The centre is 200 +
        // 50 + 135 = 385, spanning 250 to 520.
        x = (bothWidthHaif / 2) - (int)LightPosition.x - LightWidth / 2;
        y = lightHeight;
        // With zero height the sprite is only disabled, not deactivated, and keeps its previous
        // size and position.
        if (y == 0)
        {
            spRight.enabled = false;
            return;

        }
        SetSpritParm(spRight, new Vector3(LightPosition.x + LightWidth / 2 + x / 2, LightPosition.y, LightPosition.z), x + 0, y + 0);
        spRight.atlas = spatlas;
        spRight.spriteName = "CommZheZao";

    }

    /// <summary>
    /// 设置左边遮罩
    /// </summary>
    /// <param name="LightPosition"></param>
    /// <param name="LightWidth"></param>
    /// <param name="lightHeight"></param>
    private void SetLeft(Vector3 LightPosition, int LightWidth, int lightHeight)
    {
        spLeft.enabled = true;
        int x = 0;
        int y = 0;
        int bothWidthHaif = 0;
        bothWidthHaif = (root.manualWidth + bothWidth);
        spLeft.gameObject.SetActive(true);
        // Same numbers on the left: x = 520 + (200 - 50) = 670, and the centre is 200 + (-50 -
        // 335) = -185, spanning -520 to 150, the light's left edge.
        x = bothWidthHaif / 2 + ((int)LightPosition.x - LightWidth / 2);
        y = lightHeight;
        if (y == 0)
        {
            spLeft.enabled = false;
            return;

        }
        SetSpritParm(spLeft, new Vector3(LightPosition.x + ((0 - ((LightWidth / 2)) - x / 2)), LightPosition.y, LightPosition.z), x + 0, y + 0);
        spLeft.atlas = spatlas;
        spLeft.spriteName = "CommZheZao";
    }
    /// <summary>
    /// 设置Sprit参数
    /// </summary>
    /// <param name="sprit"></param>
    /// <param name="postion"></param>
    /// <param name="width"></param>
    /// <param name="height"></param>
    private void SetSpritParm(UISprite sprit, Vector3 postion, int width, int height)
    {
        sprit.transform.localPosition = postion;
        sprit.width = width;
        sprit.height = height;
        // Keeps the collider the same size as the sprite; a sprite without one skips this step.
        BoxCollider boxi = sprit.transform.GetComponent<BoxCollider>();
        if (boxi == null)
        { return; }
        boxi.size = new Vector3(width, height);
    }
    /// <summary>
    /// 创建遮罩精灵
    /// </summary>
    /// <param name="goname"></param>
    /// <returns></returns>
    private UISprite CreateGameObject(string goname)
    {
        GameObject go = new GameObject();
        UISprite sp = go.AddComponent<UISprite>();
        BoxCollider box = go.AddComponent<BoxCollider>();
        go.name = goname;
        go.transform.parent = this.transform;
        // Each sprite is placed at local (1500, 1500) with unit scale until CreateMask positions
        // it.
        go.transform.localPosition = new Vector3(1500, 1500);
        go.transform.localScale = Vector3.one;
        return sp;
    }
    private void SetActive(bool isShow)
    {
        spTop.gameObject.SetActive(isShow);
        spRight.gameObject.SetActive(isShow);
        spBottom.gameObject.SetActive(isShow);
        spLeft.gameObject.SetActive(isShow);
        spMiddle.gameObject.SetActive(isShow);
    }
}

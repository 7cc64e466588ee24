/*
 * Hides main city feature buttons whose unlock task the local player has not finished, going row
 * by row through the OpenFunction table. It also has two helpers: one hides a given sprite, the
 * other tints it white. InitIcon must run after the table and the player's finished-task list are
 * loaded and after the buttons exist in the scene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MenuIconManager : MonoBehaviour
{
    public UIAtlas AtlasCommon;
    public GameObject goMoveEffect;
    public GameObject goTaskEffect;
    public GameObject goIconEffect;

    private string atlasName = "UISystemIconAtlas";
    

    //初始化时将所有功能图标都灰掉
    public void InitIcon()
    {
        GameObject o = null;

        List<OpenFunction> listOpen = ViSealedXMLHashDB<OpenFunction, OpenFunctionDataCollect>.Datas;
        for (int i = 0; i < listOpen.Count; i++)
        {
            if (string.IsNullOrEmpty(listOpen[i].Position)) continue;
            // Entries with Style 1 or no unlock task are never touched, and Style 2 entries are
            // skipped below while still locked.
            if (listOpen[i].Style == 1 || listOpen[i].OpenTask == 0 ) continue;

            o = GameObject.Find(listOpen[i].Position);

            //因为更换聊天窗口布局,所以导致五个图标只显示了两个,造成空指针,所以加上这个判断
            if (o == null)
            {
                continue;
            }

            //如果没有开启则
            if (Player.LocalPlayer.Property.FinishTask.Array.ContainsKey(new ViStreamInt32(listOpen[i].OpenTask)) == false)
            {
                //改为不显示
                if (listOpen[i].Style == 2) continue;

                // The button's UICornerMark child is switched off along with it, so its own active
                // flag is cleared too.
                o.SetActive(false);

                Transform cornerMark = o.transform.Find("UICornerMark");
                if (cornerMark != null)
                {
                    cornerMark.gameObject.SetActive(false);
                }
            }
        }
    }
    //获得状态灰掉，失去状态恢复正常；
    private void GreySprit(UISprite spImage)
    {
        if (spImage == null)
            return;

        if (spImage.atlas == null)
        {
            spImage.gameObject.SetActive(false);
            return;
        }
        // Only sprites from the system icon atlas are hidden; sprites from any other atlas are
        // left as they are.
        if (spImage.atlas.name == atlasName)
        {
            spImage.gameObject.SetActive(false);
        }
    }

    private void LightSprit(UISprite spImage)
    {
        if (spImage == null)
            return;

        spImage.color = Color.white;
    }
} 

/*
 * Shows a chapter tab: both labels get the chapter name, and both icons get the open or locked
 * chapter icon depending on whether the chapter is unlocked.
 */
using UnityEngine;

public class TollgateTabRender : TabRender {

    protected override void OnDataChange(object data) {
        ChapterInfoData chapterInfoData = data as ChapterInfoData;
        string str = chapterInfoData.name;
        selectLabel.text = str;
        label.text = str;
        str = chapterInfoData.IsUnLock() ? chapterInfoData.GetIcon() : chapterInfoData.GetLockIcon();
        (selectIcon as UISprite).spriteName = str;
        (icon as UISprite).spriteName = str;

    }
}

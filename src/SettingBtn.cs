/// <summary>
/// The menu's buttons, as MenuScene.OnClick takes them.
/// </summary>
public enum SettingBtn
{
    btn_setting,
    btn_music,
    btn_sound,
    btn_vibrate,
    btn_more,
    btn_rateShow,
    btn_rateOk,
    btn_rateCancel,
    btn_help,
    btn_restart,
    btn_quitOk,
    btn_energy,
    btn_quitCancel,
    btn_quitShow,
    btn_AlertShow,
    goPlayScene,
    btn_AlertCancel,
    switchToShopScene,
    btn_goLeaderBoard
}

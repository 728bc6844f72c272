/*
 * Opens shared dialog windows through WindowManager and passes the content string, and optionally
 * a checkbox flag, as open arguments. The ask window's listeners are attached inside the callback
 * given to Open, where GetWindow looks the window up again. Each call adds new listeners to that
 * window's events.
 */
using UnityEngine;
using FairyGUI;

public sealed class Game{
    public static void ShowAskWindow(string ubbContent, System.Action onConfirm = null, System.Action onCancel = null)
    {
        WindowManager.Open(WindowId.ASK, ()=>
        {
            var askWin = WindowManager.GetWindow(WindowId.ASK) as AskWindow;
            // Null callbacks are guarded inside the listener, so callers can leave either one out.
            askWin.onConfirm.Add(()=>{
                if(onConfirm != null){
                    onConfirm();
                }
            });

            askWin.onCancel.Add(()=>{
                if(onCancel != null){
                    onCancel();
                }
            });
        },ubbContent);
    }

    public static void ShowAskWindow(string ubbContent, bool showCheckBox, System.Action<bool> onConfirm)
    {
        WindowManager.Open(WindowId.ASK, ()=>
        {
            var askWin = WindowManager.GetWindow(WindowId.ASK) as AskWindow;
            askWin.onConfirm.Add(content => {
                    // The confirm event's data is cast straight to bool, so it must carry a bool.
                    // onConfirm must not be null.
                    onConfirm((bool)content.data);
            });
        },ubbContent, showCheckBox);
    }

    public static void ShowConfirmWindow(string ubbContent)
    {
        WindowManager.Open(WindowId.CONFIRM, ()=>
        {
        },ubbContent);
    }

    public static void PlayRewardAni(int state,System.Action onPlayComplete)
    {
        // state is passed to the reward window as its only open argument.
        WindowManager.Open(WindowId.REWARD_ANI,null, state);

        RewardAni win = WindowManager.GetWindow(WindowId.REWARD_ANI) as RewardAni;
        win.onPlayComplete.Add(() =>
        {
            if(onPlayComplete != null) { onPlayComplete(); }
        });
    }
}

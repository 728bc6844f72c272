using FairyGUI;
using UnityEngine;

public class AdCamera {

    /**
     * fetch main camera
     * 
     * returns the fairy-gui stage camera
     */
    public static Camera FetchMainCamera() {
        return StageCamera.main;
    }
}

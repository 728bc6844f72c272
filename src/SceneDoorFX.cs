/*
 * Recolours the door's particle effect; Awake must cache the main module before SetColor sets its
 * start colour.
 */
using UnityEngine;

public class SceneDoorFX : MonoBehaviour {

	
    public ParticleSystem particleSystem;
    private ParticleSystem.MainModule _mainModule;

    private void Awake ()
    {
        _mainModule = particleSystem.main;
    }

    public void SetColor (Color color)
    {
        _mainModule.startColor = color;
    }
}

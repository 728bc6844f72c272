/*
 * Recolors a list of renderers through their shared materials, so every object that shares one of
 * those materials changes too. Awake caches the materials and SetColor tints them. SetColorMat
 * swaps each renderer's shared material without updating that cache.
 */
using System.Collections.Generic;
using UnityEngine;

public class DynamicColorRender : MonoBehaviour
{
    List<Material> _lstMaterial;

    public List<Renderer> lstRender;

    private void Awake()
    {
        // With no list, _lstMaterial stays null and SetColor does nothing.
        if (lstRender == null)
        {
            Debug.LogError("don't have a color render!");
            return;
        }

        _lstMaterial = new List<Material>();

        foreach (Renderer rend in lstRender)
        {
            _lstMaterial.Add(GetMaterial(rend));
        }
    }

    private Material GetMaterial(Renderer render)
    {
        return render.sharedMaterial;
    }

    public void SetColor(Color color)
    {
        if(_lstMaterial == null)
        {
            return;
        }

        foreach (Material mat in _lstMaterial)
        {
            mat.color = color;
        }
    }

    public void SetColorMat(Material mat)
    {
        if (lstRender == null)
        {
            return;
        }

        foreach (Renderer rend in lstRender)
        {
            rend.sharedMaterial = mat;
        }
    }
}

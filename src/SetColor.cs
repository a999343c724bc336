/*
 * Holds a mesh, a material list and a texture list. Awake calls SetTexture, whose body is empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class SetColor : MonoBehaviour {

    public GameObject mesh;
    
    Renderer meshRen;

    public List<Material> matList = new List<Material>();

    public List<Texture> texlist = new List<Texture>();

    public void SetTexture()
    {
    }

    void Awake()
    {
        SetTexture();
    }
}

/*
 * Keeps a Renderer, a Texture and a private Material field; its Awake, Start and Update bodies are
 * empty.
 */
using UnityEngine;

public class Demo_Dirty_Texture : TorsaraBehaviour
{
    public Renderer _renderer;
    public Texture texture;
    private Material mat;

    public override void Awake()
    {
        
    }


    public override void Start()
    {
        
    }


    void Update()
    {
       
    }
}

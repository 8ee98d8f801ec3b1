/*
 * Tracks how much of a dust sprite the player has wiped away and fades the dust out once enough is
 * gone. Init reads the dust's world bounds and arms a one-time clear. Each frame, Process turns a
 * held touch inside those bounds into a hole position on a Width×Height grid. After the camera
 * renders, OnPostRender draws the eraser quad at that spot with GL, reads the grid back and
 * measures the cleared share. Once that share reaches percent_to_show, ShowImage starts an alpha
 * fade that Process drives until image_shown is set.
 */
using System;
using DG.Tweening;
using OBTAVEL;
using UnityEngine;

public class MaskCamera : InputBase
{
    /// <summary>
    /// Set in Awake to the most recently awakened instance.
    /// </summary>
    public static MaskCamera Instance;

    [SerializeField] private float scale = 5;
    public GameObject dust;
    public Material eraser_material;

    /// <summary>
    /// Size of the mask grid in pixels; holes are mapped onto it and CleaningPercent scans exactly
    /// this area.
    /// </summary>
    private int Width = 150;
    private int Height = 60;

    /// <summary>
    /// Share of grid pixels with nonzero alpha needed to reveal the image; 0.3 of the 150×60 = 9000
    /// pixels is 2700 pixels.
    /// </summary>
    private float percent_to_show = 0.3f;
    private float showing_time = 1f;


    private bool clear_gl;


    private Rect screen_rect;
    /// <summary>
    /// Hole for the current frame in grid coordinates, or null; Process writes it and OnPostRender
    /// reads it.
    /// </summary>
    private Vector2? newHolePosition;
    public bool IsImageShown => image_shown;

    private bool image_shown;
    private bool image_showing;
    private float cur_time = 0f;

    int count = 0;
    void Awake()
    {
        Instance = this;
    }

    // Use this for initialization
    public void Init()
    {
        // The rect spans the dust's world-space bounds, so touch positions can be tested against
        // it and scaled into the grid.
        screen_rect.x = dust.GetComponent<SpriteRenderer>().bounds.min.x;
        screen_rect.y = dust.GetComponent<Renderer>().bounds.min.y;
        screen_rect.width = dust.GetComponent<Renderer>().bounds.size.x;
        screen_rect.height = dust.GetComponent<Renderer>().bounds.size.y;
        dust.GetComponent<Renderer>().material.SetColor("_Color", new Color(1, 1, 1, 1));
        image_showing = false;
        image_shown = false;
        clear_gl = true;
        newHolePosition = null;
        
        dust.SetActive(true);
        count = 0;
    }

    public void Release()
    {
        image_showing = false;
        image_shown = false;
    }

    public void SetPercentToShow(float value)
    {
        percent_to_show = value;
    }

    public void ShowImage()
    {
        image_showing = true;
        image_shown = false;
        cur_time = 0f;
    }


    public void Process()
    {
        // Reset on every call, so a hole is drawn only on frames where a held touch lands inside
        // the rect.
        newHolePosition = null;
        if (!image_showing && !image_shown)
        {
            if (Input.GetMouseButton(0))
            {
                Vector2 position = InputManager.Instance.GetTouchPosition();
                Rect r = screen_rect;
                if (r.Contains(position))
                {
                    // Maps the world position into grid units: with xMin -3, width 6 and x 0, the
                    // grid x is 150·3/6 = 75.
                    newHolePosition = new Vector2(Width * (position.x - r.xMin) / r.width,
                        Height * (position.y - r.yMin) / r.height);
                }
            }
        }
        else
        {
            if (image_showing)
            {
                cur_time += Time.deltaTime;
                // Alpha runs from 0.5 to 0 over showing_time; halfway through 1 s it is 0.25, and
                // Lerp clamps once cur_time passes the end.
                dust.GetComponent<Renderer>().material.SetColor("_Color",
                    new Color(1f, 1f, 1f,
                        Mathf.Lerp(0.5f, 0f, cur_time / showing_time)));
                if (cur_time >= showing_time)
                {
                    image_showing = false;
                    image_shown = true;
                    
                }
            }
        }
    }

    private float CleaningPercent(Texture2D texture)
    {
        float result = 0f;
        for (int i = 0; i < Width; i++)
        {
            for (int j = 0; j < Height; j++)
            {
                // Pixels left at the clear colour have alpha 0; any other alpha counts as cleaned.
                if (texture.GetPixel(i, j).a != 0)
                    result++;
            }
        }

        return result / (Width * Height);
    }

    public void OnPostRender()
    {
        if (!image_shown && !image_showing)
        {
            if (clear_gl)
            {
                // Clears only once after Init, so holes from earlier frames stay in the target and
                // the cleared share builds up.
                clear_gl = false;
                GL.Clear(false, true, new Color(0, 0, 0, 0));
            }
            if (newHolePosition != null)
            {
                Texture2D texture = CutHole(newHolePosition.Value);
                if (CleaningPercent(texture) >= percent_to_show)
                {
                    Debug.Log("isCleared");
                    ShowImage();
                    isCleared = true;
                }
                // CutHole creates a new texture for every hole, so each one is destroyed right
                // after it is measured.
                Destroy(texture);
            }
        }
    }

    public bool isCleared;
    /// <summary>
    /// Centres the eraser texture, shrunk by scale, on the grid point and divides by Width and
    /// Height to get the 0–1 coordinates that GL.LoadOrtho uses. For example, a 50-pixel eraser at
    /// scale 5 spans 10 grid pixels, so at x 75 the quad runs from 70/150 to 80/150. The whole
    /// eraser texture is mapped onto that quad, and then the bottom-left Width×Height pixels are
    /// read back.
    /// </summary>
    Texture2D CutHole(Vector2 imageLocalPosition)
    {
        // original texture rect
        Rect r1 = new Rect(0, 0, 1, 1);
        // holing texture rect
        Rect r2 = new Rect(
            (imageLocalPosition.x - 0.5f * (eraser_material.mainTexture.width / scale)) / Width,
            (imageLocalPosition.y - 0.5f * (eraser_material.mainTexture.height / scale)) / Height,
            eraser_material.mainTexture.width / (Width * scale),
            eraser_material.mainTexture.height / (Height * scale));
        //setting up the GL 
        GL.PushMatrix();
        GL.LoadOrtho();
        // Each pass of the eraser material draws the same quad.
        for (int j = 0; j < eraser_material.passCount; j++)
        {
            eraser_material.SetPass(j);
            GL.Begin(GL.QUADS);
            GL.Color(Color.white);
            //square
            GL.TexCoord2(r1.xMin, r1.yMax);
            GL.Vertex3(r2.xMin, r2.yMax, 0);
            GL.TexCoord2(r1.xMax, r1.yMax);
            GL.Vertex3(r2.xMax, r2.yMax, 0);
            GL.TexCoord2(r1.xMax, r1.yMin);
            GL.Vertex3(r2.xMax, r2.yMin, 0);
            GL.TexCoord2(r1.xMin, r1.yMin);
            GL.Vertex3(r2.xMin, r2.yMin, 0);
            GL.End();
        }

        GL.PopMatrix();
        Texture2D outputTexture = new Texture2D(Width, Height);
        outputTexture.ReadPixels(new Rect(0, 0, Width, Height), 0, 0);
        bool updateMipmaps = false;
        outputTexture.Apply(updateMipmaps);
        bool highQuality = false;
        outputTexture.Compress(highQuality);
        RenderTexture.active = null;
        return outputTexture;
    }

   
}

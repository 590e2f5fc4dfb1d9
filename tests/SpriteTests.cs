/*
 * Checks two sprite helpers. SetToScreenResolution scales its object to cover a camera's view,
 * using the camera of a ManualSprite on the same object when there is one. TexturePackerToSprite
 * reads a JSON atlas from Resources and sets the named frame's pixel rectangle on the sprite.
 */
using UnityEngine;
using Xunit;

public class SpriteTests : SceneTest
{
    [Fact]
    public void SetToScreenResolutionStretchesOverTheViewOfItsCamera()
    {
        Screen.width = 1600;
        Screen.height = 900;
        new GameObject("Camera").AddComponent<Camera>().orthographicSize = 5f;
        Camera spriteCamera = new GameObject("SpriteCamera").AddComponent<Camera>();
        spriteCamera.orthographicSize = 2f;
        SetToScreenResolution plain = new GameObject("Plain").AddComponent<SetToScreenResolution>();
        GameObject withSprite = new GameObject("WithSprite");
        withSprite.AddComponent<ManualSprite>().renderCamera = spriteCamera;
        SetToScreenResolution fitted = withSprite.AddComponent<SetToScreenResolution>();
        Engine.Frame();
        // The screen changes after the frame and the asserts still expect 16:9 values, so the
        // scale was fixed from 1600x900 on that frame.
        Screen.width = 1280;
        Screen.height = 720;

        // Height is twice the orthographic size, 2 × 5 = 10, and width follows the aspect, 10 ×
        // 1600 / 900 ≈ 17.78; the sprite camera gives 4 and 4 × 16 / 9 ≈ 7.11.
        Assert.Equal(10f, plain.transform.localScale.y);
        Assert.Equal(17.78f, plain.transform.localScale.x, 2);
        Assert.Equal(4f, fitted.transform.localScale.y);
        Assert.Equal(7.11f, fitted.transform.localScale.x, 2);
    }

    [Fact]
    public void TexturePackerToSpriteSetsThePixelRectOfTheNamedSprite()
    {
        Resources.Register("Files/atlas", new TextAsset(
            "{\"frames\": {\n" +
            "\"other.png\":\n{\n\t\"frame\": {\"x\":1,\"y\":2,\"w\":3,\"h\":4},\n\t\"rotated\": false\n},\n" +
            "\"btn.png\":\n{\n\t\"frame\": {\"x\":10,\"y\":20,\"w\":30,\"h\":40},\n\t\"rotated\": false\n}}}"));
        GameObject go = new GameObject("Button");
        ManualSprite sprite = go.AddComponent<ManualSprite>();
        TexturePackerToSprite packer = go.AddComponent<TexturePackerToSprite>();
        packer.fileName = "atlas";
        packer.spriteName = "btn";

        packer.SetSprite();
        // The frame named btn is chosen over other, and its y of 20 plus its height of 40 gives
        // the lower edge at 60.
        Assert.Equal(new Rect(10f, 60f, 30f, 40f), sprite.pixelCoords);
        Assert.Equal(new Vector2(10f, 60f), sprite.lowerLeftPixel);
        Assert.Equal(new Vector2(30f, 40f), sprite.pixelDimensions);
    }
}

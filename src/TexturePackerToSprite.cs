using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("Utils/UI/TexturePackerToSprite")]
public class TexturePackerToSprite : MonoBehaviour {
	
	private ManualSprite sprite;
	private List<TextAsset> textFiles = new List<TextAsset>();
	private string rectInfo = string.Empty;
	
    public string spriteName = string.Empty;
	public string fileName = string.Empty;

    /// <summary>
    /// Needs a ManualSprite on the same object. The atlas file is read even when there is none.
    /// </summary>
    public void SetSprite()
    {
        sprite = this.gameObject.GetComponent<ManualSprite>();
        GetSpriteInfo();
        Rect rect = GetRect();

        Debug.Log("Updating Sprite: " + this.gameObject.name + ", Atlas Sprite: " + spriteName + "\nInfo: " + "x: " + rect.x + ", y: " + rect.y + ", w: " + rect.width + ", h: " + rect.height);

        Vector2 leftPixel = new Vector2(rect.x, rect.y);
        Vector2 pixDimen = new Vector2(rect.width, rect.height);

        if (sprite != null)
        {
            sprite.SetUVsFromPixelCoords(rect);
            sprite.SetLowerLeftPixel(leftPixel);
            sprite.SetPixelDimensions(pixDimen);
        }
    }
	
	private void GetSpriteInfo()
	{
		TextAsset file = GetFile(fileName);
		// Expects the rect line to sit two lines below the sprite name. The last match wins, and a
		// name on one of the final two lines throws.
		string[] lines = file.text.Split('\n');
		
		for(int i = 0; i < lines.Length; i++)
		{
            //Checks if the current line has the sprite that we want. We'll assume the sprite's file type is 'png'
			string line = lines[i].Trim();
            // Matches the quoted name, so a name that ends with spriteName (such as "bigbtn" for
            // "btn") does not.
            if (line.Contains("\"" + spriteName + ".png\""))
		    {
		        rectInfo = lines[i + 2];
            }
		}
	}
	
	private Rect GetRect()
	{
		Rect r = new Rect(0, 0, 0, 0);
		
		//Spliting the Rect info as follows:
		//rect={{x, y}, {x, y}}
		string[] values = rectInfo.Split(',', ':', '{', '}');
		
		// The loop body does not depend on i, so one pass would give the same result.
		for(int i = 0; i < values.Length; i++)
		{
            // Fixed token positions after splitting "rect={{x,y},{w,h}}" on , : { }. With
            // {{10,20},{30,40}}: x=10, width=30, height=40, y=20+40=60.
            r.x = float.Parse(values[3]);
            // Adds the height to y so the stored y points at the rect's lower edge, used as the
            // lower-left pixel.
            r.y = float.Parse(values[5]) + float.Parse(values[9]);
            r.width = float.Parse(values[7]);
            r.height = float.Parse(values[9]);
		}
		
		return r;
	}
	
	private TextAsset GetFile(string fileName)
	{
		TextAsset returnFile = null;
		bool found = false;
		
		// Caches loaded files by name. A failed load is cached as null but skipped by the null
		// check, so it is retried next time.
		for(int i = 0; i < textFiles.Count; i++)
		{
			if(textFiles[i] != null && textFiles[i].name == fileName)
			{
				returnFile = textFiles[i];
				found = true;	
			}
		}
		
		if(!found)
		{
            returnFile = ObjectManager.LoadResource("Files/", fileName) as TextAsset;
            textFiles.Add(returnFile);
		}
		
		return returnFile;
	}
}

using UnityEngine;

[System.Serializable]
public class AnimateTexture : MonoBehaviour {
	
	// sprite image for column amount
	public int colCount = 4;
	// sprite image for row amount
	public int rowCount = 4;
	
	// which row image is for
	public int rowNumber;
	// which column imaeg is for
	public int colNumber;
	// total images in sprite sheet
	public int totalCells = 4;
	// frames per second
	public int fps = 10;
	public Vector2 offset;
	
	public virtual void  Update (){

		// drives the animation for each column and rows
		SetSpriteAnimation(colCount, rowCount, rowNumber, colNumber, totalCells, fps);
	}
	
	public virtual void  SetSpriteAnimation ( int colCount  ,   int rowCount  ,   int rowNumber  ,   int colNumber  ,   int totalCells  ,   int fps  ){
		// current frame from time and frame rate
		int index = (int)(Time.time * fps);
		// repeat when exhausting all cells
		index = index % totalCells;
		// Each cell spans 1/colCount of the width and 1/rowCount of the height; a 4x4 sheet gives
		// (0.25, 0.25).
		var size = new Vector2(1.0f / colCount, 1.0f / rowCount);
		var uIndex = index % colCount;
		var vIndex = index / colCount;
		// V runs bottom-up, so rows count down from the top. Frame 5 of a 4x4 sheet at row 0 gives
		// offset (0.25, 0.5).
		offset = new Vector2((uIndex+colNumber) * size.x, (1.0f - size.y) - (vIndex+rowNumber) * size.y);
		renderer.material.SetTextureOffset("_MainTex", offset);
		renderer.material.SetTextureScale("_MainTex", size);
	}
}

/*
 * Steps a material's texture offset through a grid of tileX by tileY tiles, advancing one tile
 * each time speed-scaled time builds up to one. Reset, run on enable, picks the material and arms
 * an optional start delay. Update rebuilds the offset table when the tile counts change. After
 * each full cycle, Update may pause for m_totalDelay.
 */
using UnityEngine;

[RequireComponent (typeof(Renderer))]
public class UVTileAnimation : MonoBehaviour {

	public int tileX = 1;
	public int tileY = 1;
	private int mTileX  = 1;
	private int mTileY  = 1;
	public float speed=1.0f;
	public int materialIndex;
	private Vector2 mOffset = Vector2.zero;
	private Material mMaterial;
	
	[SerializeField] private float m_totalDelay;
	[SerializeField] private float m_startDelay;
	private bool m_isDelay;
	private bool m_isStartDelay;
	private float m_delay;

	void OnEnable(){
		Reset();
	}
	
	public void Reset(){
		Material[] materialArray = renderer.materials;
		
		// An out-of-range index falls back to the first material.
		if(materialIndex < 0){
			materialIndex = 0;
		}else if(materialIndex >= materialArray.Length){
			materialIndex = 0;
		}
		
		mMaterial = materialArray[materialIndex];
		mOffset =mMaterial.mainTextureOffset;
		
		if(m_startDelay > 0.0f)
			m_isStartDelay = true;
		
		m_isDelay = false;
		m_delay = 0.0f;
	}

	// Update is called once per frame
	private Vector2[] mOffsetArray;
	private int mOffsetIndex;
	private float mDeltaTime = 0.0f;
	void Update () {
		
		if(mTileX != tileX || mTileY != tileY){
			mTileX  = tileX;
			mTileY = tileY;
			mOffsetIndex = 0;
			mOffsetArray =calOffsetArray(mTileX,mTileY);
		}
		if(mMaterial == null)
			return;
		// A single tile needs no animation, so the offset is left alone.
		if(mTileX<2&&mTileY<2)
			return;
		if(mOffsetArray == null)
			return;
		if(mOffsetArray.Length <1)
			return;
		if(mOffsetIndex<0)
			mOffsetIndex=0;

		if(m_isStartDelay){
			m_delay += Time.deltaTime;
			if(m_delay >= m_startDelay){
				m_isStartDelay = false;
				m_delay = 0.0f;
			}
			
			return;
		}
		
		
		if(m_isDelay){
			m_delay += Time.deltaTime;
			if(m_delay >= m_totalDelay){
				m_isDelay = false;
				m_delay = 0.0f;
			}
			
			return;
		}else{
			// Example: speed 10 at 60 fps adds about 0.17 per frame, so a tile advances roughly
			// every sixth frame, and the remainder carries over.
			mDeltaTime += speed*Time.smoothDeltaTime;
			if(mDeltaTime >=1){
				mDeltaTime -- ;
				mOffsetIndex ++;
				if(mOffsetIndex >= mOffsetArray.Length){
					mOffsetIndex = 0;
					if(m_totalDelay >0.0f)
						m_isDelay = true;
				}
			}
		}
		
		mMaterial.mainTextureOffset = mOffsetArray[mOffsetIndex];
	}
	
	private Vector2[] calOffsetArray( int tileX, int tileY){
		Vector2[] mOffsetList = new Vector2[tileX*tileY];
		Vector2 size = new Vector2(1.0f/tileX, 1.0f/tileY);
		mMaterial.mainTextureScale = size;
		for(int indexY=0;indexY< tileY;indexY++){
			for(int indexX=0;indexX< tileX;indexX++){
				// Tiles are numbered row by row: in a 4 by 2 grid, index 5 is column 1, row 1,
				// giving offset (0.25, 0.5).
				mOffsetList[indexX+indexY*tileX] = new Vector2(size.x*indexX, size.y*indexY);
			}
		}
		return mOffsetList;
	}
}

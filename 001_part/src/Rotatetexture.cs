/*
 * Scrolls the first material's main texture by uvSpeed per second, adding to uvOffset each frame
 * after the Update calls.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class Rotatetexture : MonoBehaviour
{
	public Vector2 uvSpeed = new Vector2( 0f, 0.1f);
	public Vector2 uvOffset = Vector2.zero;

	
	public virtual void LateUpdate()
	{
		uvOffset += ( uvSpeed * Time.deltaTime );
		renderer.materials[0].SetTextureOffset ("_MainTex", uvOffset);
	}
}

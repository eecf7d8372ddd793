/*
 * Relays Unity's per-frame callbacks to static events: Update raises clearBuffers, OnPostRender
 * raises draw with a lazily built material bound, and OnGUI raises gui under this component's
 * skin.
 */
using UnityEngine;

namespace Torvavo.Drawing
{
	/// Draws a (very) basic line using GL.
	[ExecuteInEditMode]
	public class GLRenderer : MonoBehaviour
	{
		[SerializeField]
		public GUISkin skin;
		[SerializeField]
		private Shader _shader;
		private Material _material;

		public static event System.Action draw;
		public static event System.Action gui;
		public static event System.Action clearBuffers;
		
		public void OnPostRender()
		{
			DrawGeometry();
		}
		
		public void OnGUI()
		{	
			DrawGUI();
		}

		public void Update()
		{
			if(clearBuffers != null)
			{
				clearBuffers();
			}
		}

		private void DrawGeometry()
		{
			// Without a shader there is no material, so draw subscribers are skipped for this
			// frame.
			if(!CreateLineMaterial())
			{
				return;
			}
			
			GL.PushMatrix();
			_material.SetPass(0);
			
			if(draw != null)
			{
				draw();
			}	
			
			GL.PopMatrix();
		}
		
		private void DrawGUI()
		{
			// The previous skin is restored afterwards so other GUI code keeps its own.
			GUISkin skin = GUI.skin;
			GUI.skin = this.skin;
			
			if(gui != null)
			{
				gui();
			}
			
			GUI.skin = skin;
		}
		
		private bool CreateLineMaterial()
		{
			if(null == _material)
			{
				if(null == _shader)
				{
					return false;
				}

				_material = new Material(_shader);
				// Hidden and never saved, so this runtime material stays out of the scene.
				_material.hideFlags = HideFlags.HideAndDontSave;
				_material.shader.hideFlags = HideFlags.HideAndDontSave;
			}
			
			return true;
		}
	}
}

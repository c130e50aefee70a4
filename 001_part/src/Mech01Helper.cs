/*
 * Keeps one live instance that finds the Mech_01 object, its single laser LineRenderer, a fixed
 * set of its mesh and skinned renderers, and the audio listeners and cameras under it. It then
 * exposes static methods that switch views. Start gathers all of this and applies the mode
 * GameModel reports. SetFpsMode and SetNormalMode then flip the listeners, the FPS camera and
 * renderer visibility. StartCinematic hides the laser and silences whichever listener is live,
 * recording it, and StopCinematic restores both, so each StartCinematic should be matched by a
 * StopCinematic. The mode and cinematic methods act only through the stored instance and skip
 * their changes when it is missing.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Mech01Helper : MonoBehaviour
{
	/// <summary>
	/// Set by the first Awake; the static methods read all state through it.
	/// </summary>
	[NonSerialized]
	private static Mech01Helper INSTANCE;
	public GameObject Mech01;
	public GameObject laserBeamer;
	/// <summary>
	/// Start sets this from the beamer's state; StartCinematic only ever sets it true, and
	/// StopCinematic reads it to decide whether to reactivate the beamer.
	/// </summary>
	public bool laserBeamerIsActive;
	public AudioListener NormalAudio;
	public Camera NormalCamera;
	public AudioListener FpsAudio;
	public Camera FpsCamera;
	/// <summary>
	/// Holds the listener that StartCinematic disabled until StopCinematic re-enables and clears
	/// it; null means nothing is pending.
	/// </summary>
	public AudioListener CinematicAudio;
	public string mech01_name;
	public string[] RendererParents;
	/// <summary>
	/// Filled front to back by FindRenderers, so trailing slots can stay null.
	/// </summary>
	public MeshRenderer[] Renderers;
	public SkinnedMeshRenderer[] SkinnedRenderers;

	public Mech01Helper()
	{
		mech01_name = "Mech_01";
	}

	public virtual void Awake()
	{
		// The first Awake claims the singleton; a later copy destroys only this component, not its
		// GameObject.
		if (INSTANCE == null)
		{
			INSTANCE = this;
		}
		else
		{
			Destroy(this);
		}
	}

	public virtual void OnDestroy()
	{
		// Only the live instance clears the field, so destroying a duplicate leaves the singleton
		// in place.
		if (INSTANCE == this)
		{
			INSTANCE = null;
		}
	}

	public virtual void Start()
	{
		if (Mech01 == null)
		{
			Mech01 = GameObject.Find("Mech_01");
		}
		// If neither the Inspector nor the scene search supplies Mech01, Start logs and returns
		// before it collects renderers or applies a mode.
		if (Mech01 == null)
		{
			Debug.LogError(RuntimeServices.op_Addition("\'Mech_01\' NOT found for ", gameObject.FullName()));
			return;
		}
		GameObject armature = GameObject.Find("Mech_01/Armature");
		if (armature != null)
		{
			// Passing true includes inactive LineRenderers, so a beamer that starts disabled is
			// still found.
			LineRenderer[] lineRenderers = armature.GetComponentsInChildren<LineRenderer>(true);
			for (int i = 0; i < lineRenderers.Length; i++)
			{
				LineRenderer renderer1 = lineRenderers[i];
				if (A.Log)
				{
					Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Mech01Helper : LineRenderer found for ", renderer1.gameObject.FullName()), " active="), renderer1.gameObject.activeSelf));
				}
			}
			
			// Only a single LineRenderer is taken as the beamer; when there are none or several,
			// laserBeamer keeps whatever it held before.
			if (lineRenderers.Length == 1)
			{
				laserBeamer = lineRenderers[0].gameObject;
				// In FPS mode with the laser equipped, the beamer is hidden, and
				// laserBeamerIsActive then records the resulting state, which is false.
				if (GameModel.GetInstance().UseFpsMode() && GameModel.GetInstance().HasLaserEquipped())
				{
					laserBeamer.SetActive(false);
				}
				laserBeamerIsActive = laserBeamer.activeSelf;
			}
		}
		// Renderers and listeners must be collected before a mode is applied, because both mode
		// methods iterate the arrays that FindRenderers builds.
		FindRenderers();
		if (GameModel.GetInstance().UseFpsMode())
		{
			Mech01Helper.SetFpsMode(this);
		}
		else
		{
			Mech01Helper.SetNormalMode(this);
		}
	}

	public virtual void FindRenderers()
	{
		// Because index starts at -1, each pre-increment writes slots 0 through 5 in turn.
		RendererParents = new string[6];
		{
			int index = -1;
			RendererParents[index = index + 1] = "Cube";
			RendererParents[index = index + 1] = "Cylinder";
			RendererParents[index = index + 1] = "Main_pit";
			RendererParents[index = index + 1] = "MechMotorLight";
			RendererParents[index = index + 1] = "Motor_center";
			RendererParents[index = index + 1] = "Plane";
		}
		
		int meshIndex = -1;
		Renderers = new MeshRenderer[RendererParents.Length];
		
		int skinnedIndex = -1;
		// Both arrays are sized to the name list, six slots, because each name can add at most one
		// renderer to each array.
		SkinnedRenderers = new SkinnedMeshRenderer[RendererParents.Length];
		
		string text = null;
		foreach (string name in RendererParents)
		{
			// GameObject.Find matches by name anywhere in the scene and does not return inactive
			// objects; names that are not found are skipped.
			GameObject found = GameObject.Find(name);
			if (found != null)
			{
				MeshRenderer meshRenderer = null;
				meshRenderer = found.GetComponent<MeshRenderer>();
				if (meshRenderer != null)
				{
					text = meshRenderer.gameObject.FullName();
					if (text.StartsWith(mech01_name))
					{
						// Example: if only Cube and Plane qualify, Renderers becomes Cube, Plane
						// and four nulls, which is why the mode methods null-check each entry.
						Renderers[meshIndex = meshIndex + 1] = meshRenderer;
					}
				}
				
				SkinnedMeshRenderer skinnedRenderer = null;
				skinnedRenderer = found.GetComponent<SkinnedMeshRenderer>();
				if (skinnedRenderer != null)
				{
					text = skinnedRenderer.gameObject.FullName();
					if (text.StartsWith(mech01_name))
					{
						SkinnedRenderers[skinnedIndex = skinnedIndex + 1] = skinnedRenderer;
					}
				}
			}
		}
		
		AudioListener[] listeners = null;
		listeners = Mech01.GetComponentsInChildren<AudioListener>(true);
		// Listeners under Mech01, inactive ones included, are sorted by the name of their object,
		// and each camera is taken from the same object; when several share a role, the last one
		// found wins.
		foreach (AudioListener listener in listeners)
		{
			if (listener.gameObject.name == "Main Camera")
			{
				NormalAudio = listener;
				NormalCamera = (Camera)listener.gameObject.GetComponent(typeof(Camera));
			}
			else if (listener.gameObject.name == "FPS Camera" || listener.gameObject.name == "Camera")
			{
				FpsAudio = listener;
				FpsCamera = (Camera)listener.gameObject.GetComponent(typeof(Camera));
			}
		}
	}

	/// <summary>
	/// Chooses the camera from the GameModel mode setting rather than from which camera is
	/// currently enabled; it returns null and logs an error when no instance exists.
	/// </summary>
	public static Camera GetCurrentCamera()
	{
		Camera result;
		if (INSTANCE != null)
		{
			if (GameModel.GetInstance().UseFpsMode())
			{
				if (A.Log)
				{
					Debug.LogWarning(RuntimeServices.op_Addition("\'Mech_01\' current camera is ", INSTANCE.FpsCamera.gameObject.FullName()));
				}
				result = INSTANCE.FpsCamera;
			}
			else
			{
				if (A.Log)
				{
					Debug.LogWarning(RuntimeServices.op_Addition("\'Mech_01\' current camera is ", INSTANCE.NormalCamera.gameObject.FullName()));
				}
				result = INSTANCE.NormalCamera;
			}
		}
		else
		{
			Debug.LogError("\'Mech_01\' current camera is NULL");
			result = null;
		}
		return result;
	}

	public static void SetFpsMode(MonoBehaviour sender)
	{
		if (A.Log)
		{
			Debug.Log(RuntimeServices.op_Addition("SetFpsMode for ", (!(sender == null)) ? RuntimeServices.op_Addition(RuntimeServices.op_Addition(sender.gameObject.FullName(), "/"), sender.GetType().Name) : "NULL"));
		}
		if (INSTANCE != null && INSTANCE.Mech01 != null)
		{
			// Swaps which listener is enabled so that a single AudioListener stays active, since
			// Unity expects only one in a scene.
			if (INSTANCE.NormalAudio != null)
			{
				INSTANCE.NormalAudio.enabled = false;
			}
			if (INSTANCE.FpsAudio != null)
			{
				INSTANCE.FpsAudio.enabled = true;
			}
			if (INSTANCE.FpsCamera != null)
			{
				INSTANCE.FpsCamera.enabled = true;
			}
			// Hides each collected mech renderer, writing only those still enabled and skipping
			// the null trailing slots.
			foreach (MeshRenderer meshRenderer in INSTANCE.Renderers)
			{
				if (meshRenderer != null && meshRenderer.enabled)
				{
					meshRenderer.enabled = false;
				}
			}
			foreach (SkinnedMeshRenderer skinnedRenderer in INSTANCE.SkinnedRenderers)
			{
				if (skinnedRenderer != null && skinnedRenderer.enabled)
				{
					skinnedRenderer.enabled = false;
				}
			}
		}
	}

	public static void SetNormalMode(MonoBehaviour sender)
	{
		if (A.Log)
		{
			Debug.Log(RuntimeServices.op_Addition("SetNormalMode for ", (!(sender == null)) ? RuntimeServices.op_Addition(RuntimeServices.op_Addition(sender.gameObject.FullName(), "/"), sender.GetType().Name) : "NULL"));
		}
		// Mirror of SetFpsMode: the normal listener comes back, the FPS listener and FPS camera
		// are switched off, and hidden renderers are shown again.
		if (INSTANCE != null && INSTANCE.Mech01 != null)
		{
			if (INSTANCE.NormalAudio != null)
			{
				INSTANCE.NormalAudio.enabled = true;
			}
			if (INSTANCE.FpsAudio != null)
			{
				INSTANCE.FpsAudio.enabled = false;
			}
			if (INSTANCE.FpsCamera != null)
			{
				INSTANCE.FpsCamera.enabled = false;
			}
			foreach (MeshRenderer meshRenderer in INSTANCE.Renderers)
			{
				if (meshRenderer != null && !meshRenderer.enabled)
				{
					meshRenderer.enabled = true;
				}
			}
			foreach (SkinnedMeshRenderer skinnedRenderer in INSTANCE.SkinnedRenderers)
			{
				if (skinnedRenderer != null && !skinnedRenderer.enabled)
				{
					skinnedRenderer.enabled = true;
				}
			}
		}
	}

	public static void StartCinematic(MonoBehaviour sender)
	{
		if (A.Log)
		{
			Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("StartCinematic for ", (!(sender == null)) ? RuntimeServices.op_Addition(RuntimeServices.op_Addition(sender.gameObject.FullName(), "/"), sender.GetType().Name) : "NULL"), "laserBeamer "), (!(INSTANCE.laserBeamer == null)) ? RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(INSTANCE.laserBeamer.FullName(), " a="), INSTANCE.laserBeamer.activeSelf), " e="), GameModel.GetInstance().HasLaserEquipped()) : "NULL"));
		}
		// All cinematic work, audio included, needs both an instance and a laser beamer; without a
		// beamer the listeners are left as they are.
		if (INSTANCE != null && INSTANCE.laserBeamer != null)
		{
			// A visible beamer is remembered and hidden; a beamer that is already hidden leaves
			// laserBeamerIsActive at its previous value.
			if (INSTANCE.laserBeamer.activeSelf)
			{
				INSTANCE.laserBeamerIsActive = true;
				INSTANCE.laserBeamer.SetActive(false);
			}
			// A listener counts as live only when its object is active, its camera is enabled and
			// the listener itself is enabled; the live one is stored and muted.
			if (INSTANCE.NormalCamera != null && INSTANCE.NormalAudio != null && INSTANCE.NormalAudio.gameObject.activeSelf && INSTANCE.NormalCamera.enabled && INSTANCE.NormalAudio.enabled)
			{
				INSTANCE.CinematicAudio = INSTANCE.NormalAudio;
				INSTANCE.NormalAudio.enabled = false;
				if (A.Log)
				{
					Debug.Log("*** Disable NormalAudio");
				}
			}
			if (INSTANCE.FpsCamera != null && INSTANCE.FpsAudio != null && INSTANCE.FpsAudio.gameObject.activeSelf && INSTANCE.FpsCamera.enabled && INSTANCE.FpsAudio.enabled)
			{
				// If both listeners were live, the error is logged and the FPS listener overwrites
				// the stored normal one, so StopCinematic re-enables only the FPS listener.
				if (INSTANCE.CinematicAudio != null)
				{
					Debug.LogError("Trying to disable two audio listeners at a time!");
				}
				INSTANCE.CinematicAudio = INSTANCE.FpsAudio;
				INSTANCE.FpsAudio.enabled = false;
				if (A.Log)
				{
					Debug.Log("*** Disable FpsAudio");
				}
			}
		}
	}

	public static void StopCinematic(MonoBehaviour sender)
	{
		if (A.Log)
		{
			Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("StopCinematic for ", (!(sender == null)) ? RuntimeServices.op_Addition(RuntimeServices.op_Addition(sender.gameObject.FullName(), "/"), sender.GetType().Name) : "NULL"), "laserBeamer "), (!(INSTANCE.laserBeamer == null)) ? RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(INSTANCE.laserBeamer.FullName(), " a="), INSTANCE.laserBeamer.activeSelf), " e="), GameModel.GetInstance().HasLaserEquipped()) : "NULL"));
		}
		if (INSTANCE != null && INSTANCE.laserBeamer != null)
		{
			// The beamer comes back only if it was marked active, the laser is still equipped and
			// the game is not in FPS mode.
			if (INSTANCE.laserBeamerIsActive && GameModel.GetInstance().HasLaserEquipped() && !GameModel.GetInstance().UseFpsMode())
			{
				INSTANCE.laserBeamer.SetActive(true);
			}
			if (INSTANCE.CinematicAudio != null)
			{
				INSTANCE.CinematicAudio.enabled = true;
				if (A.Log)
				{
					Debug.Log(RuntimeServices.op_Addition("*** RESTORE Audio: ", INSTANCE.CinematicAudio.gameObject.FullName()));
				}
				// Clearing the stored listener makes a repeated StopCinematic leave audio
				// untouched.
				INSTANCE.CinematicAudio = null;
			}
		}
	}
}

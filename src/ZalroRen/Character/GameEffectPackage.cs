/*
 * Keeps one scene-wide holder of effect templates, held inactive by Awake. The static lookups find
 * a child by transform path. They return it as is (GetRaw), copy it through the object pool (Get),
 * or copy it with plain Instantiate (NativeGet). Pool hands objects to the pool's DestroyImmediate
 * unless the application is quitting.
 */
using UnityEngine;


namespace ZalroRen.Character
{
	public class GameEffectPackage : MonoBehaviour
	{
		public static GameEffectPackage Instance;

		static bool m_GonnaQuit = false;


		static GameEffectPackage()
		{
		}
		
		void Awake()
		{
			if (null != Instance)
			{
				// A newer holder replaces the old one, and DestroyImmediate on a component removes
				// only the old script, not its GameObject.
				DestroyImmediate(Instance);
			}
			
			Instance = this;
			// Deactivating the holder keeps the template children from running in the scene.
			gameObject.SetActive(false);
		}
		
		void OnDestroy()
		{
			Instance = null;
		}
		
		public static GameObject GetRaw(string nodepath)
		{
			if (null == Instance)
			{
				return null;
			}
			
			if (string.IsNullOrEmpty(nodepath))
			{
				return null;
			}
			
			// Find takes a slash-separated path relative to this object, such as "Hit/Spark" for a
			// grandchild.
			Transform tn = Instance.transform.Find(nodepath);
			if (null != tn)
			{
				return tn.gameObject;
			}
			
			return null;
		}
		
		public static GameObject Get(string nodepath)
		{
			if (null == Instance)
			{
				return null;
			}
			
			if (string.IsNullOrEmpty(nodepath))
			{
				return null;
			}
			
			Transform tn = Instance.transform.Find(nodepath);
			if (null != tn)
			{
				return ObjPoolController.Instantiate(tn.gameObject);
			}
			
			return null;
		}
		
		public static GameObject NativeGet(string nodepath)
		{
			if (null == Instance)
			{
				return null;
			}
			
			if (string.IsNullOrEmpty(nodepath))
			{
				return null;
			}
			
			Transform tn = Instance.transform.Find(nodepath);
			if (null != tn)
			{
				return GameObject.Instantiate(tn.gameObject);
			}
			
			return null;
		}
		
		public static void Pool(GameObject obj)
		{
			// Set by OnApplicationQuit, so nothing is pooled during teardown.
			if (m_GonnaQuit)
			{
				return;
			}
			
			if (null != obj)
			{
				ObjPoolController.DestroyImmediate(obj);
			}
		}
		
		void OnApplicationQuit()
		{
			m_GonnaQuit = true;
		}
	}
}

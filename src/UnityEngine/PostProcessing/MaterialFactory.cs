/*
 * Caches one material per shader name. Get builds it on first request from Shader.Find, names it
 * after the last path segment, marks it DontSave and reuses it afterwards. Dispose destroys every
 * cached material and empties the cache, so a later Get builds fresh ones.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine.PostProcessing
{
    public sealed class MaterialFactory : IDisposable
    {
        Dictionary<string, Material> m_Materials;

        public MaterialFactory()
        {
            m_Materials = new Dictionary<string, Material>();
        }
		
		public Material Get(string shaderName)
		{
			Material material;
			if (!m_Materials.TryGetValue(shaderName, out material))
			{
				Shader shader = Shader.Find(shaderName);
				if (shader == null)
				{
					// Nothing is cached on failure, so a later call tries the lookup again.
					throw new System.ArgumentException(string.Format("Shader not found ({0})", shaderName));
				}

				// For example, "Hidden/Post FX/Bloom" is named "PostFX - Bloom", and a name
				// without a slash is used whole because LastIndexOf returns -1.
				material = new Material(shader)
				{
					name = string.Format("PostFX - {0}", shaderName.Substring(shaderName.LastIndexOf("/") + 1)),
					hideFlags = HideFlags.DontSave
				};

				m_Materials.Add(shaderName, material);
			}

			return material;
		}

        public void Dispose()
        {
            var enumerator = m_Materials.GetEnumerator();
            while (enumerator.MoveNext())
            {
                var material = enumerator.Current.Value;
                GraphicsUtils.Destroy(material);
            }
            m_Materials.Clear();
        }
    }
}

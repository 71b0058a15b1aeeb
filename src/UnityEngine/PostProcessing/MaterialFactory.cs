/*
 * Caches one material per shader name, building it on first request, and destroys every cached
 * material on Dispose.
 */
using System.Collections.Generic;
using System;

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

            // Each shader name is looked up once; later calls return the same Material instance.
            if (!m_Materials.TryGetValue(shaderName, out material))
            {
                var shader = Shader.Find(shaderName);

                // An unknown shader throws instead of caching a null material.
                if (shader == null)
                    throw new ArgumentException(string.Format("Shader not found ({0})", shaderName));

                // The name keeps only the text after the last slash, so "Hidden/Post FX/Bloom"
                // gives "PostFX - Bloom"; with no slash LastIndexOf is -1 and the whole name is
                // kept.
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
            foreach (var material in m_Materials)
                GraphicsUtils.Destroy(material.Value);

            // Clearing lets Get build fresh materials if the factory is used after disposal.
            m_Materials.Clear();
        }
    }
}

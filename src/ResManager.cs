/*
 * Loads and caches assets for the game. Resources assets are kept in a path-keyed dictionary.
 * Remote images are fetched with UnityWebRequestTexture and shown on a RawImage or Image. The
 * coroutine loaders save them under persistentDataPath/download, named by the URL's hash, so later
 * requests read the local copy. ChangeRawImage, ChangeImageSprite and LoadImageForPre start
 * coroutines on this singleton, while GetTxt2DByUrl awaits its request instead. SetADragonBone
 * builds DragonBones armatures from Resources data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using DragonBones;
using Loxodon.Framework.Asynchronous;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using Object = UnityEngine.Object;
public class ResManager : CL.MonoSingleton<ResManager>
    {
        /// <summary>
        /// Shared by both GetRes overloads and keyed only by path. A missing asset is stored as
        /// null, so later calls return null without loading again.
        /// </summary>
        private Dictionary<string, Object> DicRes = new Dictionary<string, Object>();

        public Dictionary<string, Sprite> DicSprite = new Dictionary<string, Sprite>();
        public Dictionary<string, Texture> DicTexture = new Dictionary<string, Texture>();

        public Object GetRes(string path)
        {
            Object res = null;
            if (DicRes.ContainsKey(path))
            {
                DicRes.TryGetValue(path, out res);
            }
            else
            {
                res = Resources.Load(path);
                DicRes.Add(path, res);
            }

            return res;
        }

        public T GetRes<T>(string path) where T : Object
        {
            Object res;
            if (DicRes.ContainsKey(path))
            {
                DicRes.TryGetValue(path, out res);
            }
            else
            {
                // The first load of a path decides the cached object. A later call with a
                // different T returns that object cast with as, which is null when the types
                // differ.
                res = Resources.Load(path, typeof(T));
                DicRes.Add(path, res);
            }

            return res as T;
        }

        public void ChangeRawImage(RawImage image, string url, int id)
        {
            StartCoroutine(AsyncChangeRawImage(image, url, id));
        }

        public IEnumerator AsyncChangeRawImage(RawImage image, string url, int id)
        {
            if (null == image)
            {
                Debug.Log("image is null");
                yield break;
            }

            if (string.IsNullOrEmpty(url))
            {
                Debug.Log("url is null");
                yield break;
            }

            // The URL's hash string serves as both the cache file name and the texture name, so
            // the check below can skip a RawImage that already shows this URL.
            string urlHash = url.GetHashCode().ToString();
            // Skips work when the texture already came from this URL.
            if (image.texture != null && image.texture.name == urlHash) yield break;

            string destination = Application.persistentDataPath;
            string PathLocal = $"/download/{urlHash}.png";
            //下载文件目录
            bool bExist = false;
            // A cached file switches the request to the local copy under
            // IOHelper.LocalPersistentDataPath; bExist then keeps the texture from being written
            // again.
            if (IOHelper.IsFileExists(destination + PathLocal))
            {
                bExist = true;
                url = IOHelper.LocalPersistentDataPath + PathLocal;
            }
            Debug.Log($"ttttttttttttttt {bExist}" + destination + PathLocal);
            var www = UnityWebRequestTexture.GetTexture(url);
            yield return www.SendWebRequest();
            // On failure nothing changes: the image keeps its old texture and no file is written.
            if (www.isNetworkError || www.isHttpError)
            {
                Debug.Log(www.error + "url: " + url);
                yield break;
            }

            var texture = DownloadHandlerTexture.GetContent(www);
            texture.name = urlHash;

            image.texture = texture;
            if (!bExist)
            {
                // Only network downloads are re-encoded as PNG and saved, and the download folder
                // is created on first use.
                var png = texture.EncodeToPNG();
                if (!Directory.Exists(destination + "/download/"))
                {
                    Directory.CreateDirectory(destination + "/download/");
                }

                Debug.Log("ttttttttttttttt" + PathLocal);
                File.WriteAllBytes(destination + PathLocal, png);
            }
        }

        public void ChangeImageSprite(Image image, string url)
        {
            StartCoroutine(AsyncChangeImageSprite(image, url));
        }

        private IEnumerator AsyncChangeImageSprite(Image image, string url)
        {
            if (null == image)
            {
                Debug.Log("image is null");
                yield break;
            }

            if (string.IsNullOrEmpty(url))
            {
                Debug.Log("url is null");
                yield break;
            }

            string urlHash = url.GetHashCode().ToString();
            // Skips work when the sprite already came from this URL.
            if (image.sprite != null && image.sprite.name == urlHash) yield break;
            bool bExist = false;
            string dirname = Application.persistentDataPath + "/download/";
            string filename = string.Format("{0}.png", urlHash);
            string path = dirname + filename;

            var localUrl = "Sprite/" + url;
            // A sprite under Resources/Sprite/ with the URL as its path takes precedence over any
            // download, and it is cached through GetRes.
            var sprite = CL.MonoSingleton<ResManager>.Instance.GetRes<Sprite>(localUrl);
            if (sprite != null)
            {
                image.sprite.name = localUrl;
                image.sprite = sprite;
                yield break;
            }

            if (IOHelper.IsFileExists(path))
            {
                bExist = true;
                url = IOHelper.LocalPersistentDataPath + "/download/" + filename;
            }

            // A leftover .down file also counts as cached, so no new save is attempted. The
            // request still goes to the original URL because no finished .png exists.
            if (IOHelper.IsFileExists(path + ".down"))
            {
                bExist = true;
            }

            var www = UnityWebRequestTexture.GetTexture(url);
            yield return www.SendWebRequest();
            if (www.isNetworkError || www.isHttpError)
            {
                Debug.Log(www.error);
                yield break;
            }

            var texture = DownloadHandlerTexture.GetContent(www);
            // Pivot Vector2.zero puts the sprite's origin at its bottom-left corner. The name
            // marks the URL for the early-exit check.
            sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.zero);
            sprite.name = urlHash;
            // Checked again because the Image can be destroyed while the request is pending.
            if (image != null)
            {
                image.sprite = sprite;
            }

            if (!bExist)
            {
                //download png 
                var png = texture.EncodeToPNG();
                if (!Directory.Exists(dirname))
                {
                    Directory.CreateDirectory(dirname);
                }

                Debug.Log("ttttttttttttttt" + path);
                // The PNG is written under a .down name and then renamed. This way the final .png
                // path, which the exists check looks for, only appears once the bytes are fully
                // written.
                File.WriteAllBytes(path + ".down", png);
                File.Move(path + ".down", path);
            }
        }

        public void LoadImageForPre(string url)
        {
            StartCoroutine(AsyncLoadImg(url));
        }

        public IEnumerator AsyncLoadImg(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                Debug.Log("url is null");
                yield break;
            }

            // Uses the same hash naming, local-file redirect and .down handling as
            // AsyncChangeImageSprite, so a later call for this URL finds the file on disk.
            string urlHash = url.GetHashCode().ToString();
            string dirname = Application.persistentDataPath;
            string filename = "/download/" + string.Format("{0}.png", urlHash);
            string path = dirname + filename;
            bool bExist = false;
            if (IOHelper.IsFileExists(path))
            {
                bExist = true;
                url = IOHelper.LocalPersistentDataPath + filename;
            }

            if (IOHelper.IsFileExists(path + ".down"))
            {
                bExist = true;
            }

            var www = UnityWebRequestTexture.GetTexture(url);
            yield return www.SendWebRequest();
            if (www.isNetworkError || www.isHttpError)
            {
                Debug.Log(www.error);
                yield break;
            }

            var texture = DownloadHandlerTexture.GetContent(www);
            var fff = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.zero);
            fff.name = urlHash;
            if (!bExist)
            {
                var png = texture.EncodeToPNG();
                if (!Directory.Exists(dirname + "/download/"))
                {
                    Directory.CreateDirectory(dirname + "/download/");
                }

                File.WriteAllBytes(path + ".down", png);
                File.Move(path + ".down", path);
            }
        }

        public void GetRqCode(Image image, string url)
        {
            StartCoroutine(AsyncGetRqCode(image, url));
        }

        public IEnumerator AsyncGetRqCode(Image image, string url)
        {
            var wwwRq = new WWW("https://cli.im/api/qrcode/code?text=" + url + "&mhid=YOUR_MHID");
            yield return wwwRq;
            // Takes the text starting 12 characters after the first "<img src=", then cuts it at
            // the next double quote to get the image address.
            var downloadRqUrl = wwwRq.text.Substring(wwwRq.text.IndexOf("<img src=") + 12,
                wwwRq.text.Length - (wwwRq.text.IndexOf("<img src=") + 12));
            var rqUrl = downloadRqUrl.Substring(0, downloadRqUrl.IndexOf("\""));
        }

        public IEnumerator AsyncGetPayCode(string url)
        {
            var wwwRq = new WWW("https://cli.im/api/qrcode/code?text=" + url + "&mhid=YOUR_MHID");
            yield return wwwRq;
            var downloadRqUrl = wwwRq.text.Substring(wwwRq.text.IndexOf("<img src=") + 12,
                wwwRq.text.Length - (wwwRq.text.IndexOf("<img src=") + 12));
            var rqUrl = downloadRqUrl.Substring(0, downloadRqUrl.IndexOf("\""));
        }

        public Texture2D ScaleTexture(Texture2D source, int targetWidth, int targetHeight)
        {
            // Creates a new texture in the source's format without mipmaps. The source must be
            // readable for GetPixelBilinear.
            var result = new Texture2D(targetWidth, targetHeight, source.format, false);
            float incX = 1.0f / targetWidth;
            float incY = 1.0f / targetHeight;
            for (int i = 0; i < result.height; ++i)
            {
                for (int j = 0; j < result.width; ++j)
                {
                    // Samples at normalized coordinates j/width and i/height with bilinear
                    // filtering; scaling to 2×2 samples source points 0 and 0.5 on each axis.
                    var newColor = source.GetPixelBilinear((float)j / (float)result.width,
                        (float)i / (float)result.height);
                    result.SetPixel(j, i, newColor);
                }
            }

            // Apply uploads the SetPixel changes; without it they stay CPU-side only.
            result.Apply();
            return result;
        }

        public async Task<Texture2D> GetTxt2DByUrl(string urlImg)
        {
            int urlHash = urlImg.GetHashCode();
            string urlHashStr = urlHash.ToString();

            string PathDownload = "/download/" + $"{urlHashStr}.png";

            //下载文件目录
            string url = urlImg; //加载头像url
            Debug.Log(url);
            // Uses the disk copy when one exists but never writes one, so only the coroutine
            // loaders fill the cache.
            if (IOHelper.IsFileExists(Application.persistentDataPath + PathDownload))
            {
                url = IOHelper.LocalPersistentDataPath + PathDownload;
            }

            var www = UnityWebRequestTexture.GetTexture(url);
            await www.SendWebRequest();
            // Errors are logged and yield a null texture.
            if (www.isNetworkError || www.isHttpError)
            {
                Debug.Log(www.error);
                return null;
            }

            var texture = DownloadHandlerTexture.GetContent(www);

            return texture;
        }

        /// <summary>
        /// 设置 DragonBone 动画
        /// </summary>
        /// <param name="name">骨骼动画文件名</param>
        /// <param name="parent"></param>
        /// <returns></returns>
        public UnityArmatureComponent SetADragonBone(string name, Transform parent, bool gui, float scale = 50)
        {
            var name2 = name + (gui ? "gui" : "");
            var factory = UnityFactory.factory;
            // Data is registered under name2, which appends "gui" when gui is true, so UI and
            // world-space loads of the same files get separate entries. For example, name "hero"
            // with gui gives "herogui". Skeleton data is loaded at scale 0.01.
            factory.LoadDragonBonesData("DragonBones/" + name + "/" + name + "_ske", name2, 0.01f);
            factory.LoadTextureAtlasData("DragonBones/" + name + "/" + name + "_tex", name2, 1, gui);

            var armatureObject = new GameObject(name);
            var armatureComponent =
                factory.BuildArmatureComponent(name, name2, null, name2, armatureObject, gui);
            // false keeps the local position, rotation and scale relative to parent instead of
            // preserving the world pose. The scale, 50 by default, is then applied uniformly.
            armatureComponent.transform.SetParent(parent, false);
            armatureComponent.transform.localScale = scale * Vector3.one;
            return armatureComponent;
        }
    }

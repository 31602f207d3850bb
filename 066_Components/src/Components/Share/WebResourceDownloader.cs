using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace Components.Share
{
    /// <summary>
    /// Downloads one web resource to a file; the answer says whether the file was written.
    /// </summary>
    public class WebResourceDownloader
    {
        private static readonly HttpClient Client = new HttpClient();

        public async Task<bool> Download(string url, string savePath)
        {
            try
            {
                var bytes = await Client.GetByteArrayAsync(url);
                File.WriteAllBytes(savePath, bytes);
                return true;
            }
            catch (Exception e)
            {
                DebugWrapper.LogException(e);
                return false;
            }
        }
    }
}

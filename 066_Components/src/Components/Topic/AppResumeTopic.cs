/*
 * Immutable message with one flag for an app foreground/background transition; the flag is fixed
 * at construction.
 */
namespace Components.Topic
{
    public class AppResumeTopic
    {
        public readonly bool IsResume;
        /// <param name="isResume">
        /// 恢复。true：应用退到后台开始露出时；false：从前台退到后台时
        /// </param>
        public AppResumeTopic(bool isResume)
        {
            IsResume = isResume;
        }
    }
}

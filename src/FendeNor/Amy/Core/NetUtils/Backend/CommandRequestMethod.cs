/*
 * Request method choice. Post is zero, so an unset value means Post.
 */
namespace FendeNor.Amy.Core.NetUtils.Backend
{
    public enum CommandRequestMethod
    {
        Post = 0,
        Get = 1
    }
}

/*
 * Action ids for network messages; the only one here is 1.
 */
namespace Net
{
    public enum OpCode
    {
        //心跳
        KEEPALIVE = 1,
    }
}

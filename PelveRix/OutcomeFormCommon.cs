/*
 * Integer-backed enums for request type, process mode, skip direction and outcome form state;
 * ProcessMode has no value 2, and Search is 3.
 */
namespace PelveRix
{
    public enum RequestType
    {
        All = 0
        , RequestToOutOnly = 1
    }
    public enum ProcessMode
    {
        View = 0
        , Add = 1
        , Search=3
    }
    public enum SkipDirection
    {
        Prev = -1
        , None = 0
        , Next = 1
    }
    public enum OutcomeFormMode
    {
        Idle =0
        ,DocScan=1
        ,DocView=2
        ,DocOutStart=3
        ,DocOutFinish=4
    }
}

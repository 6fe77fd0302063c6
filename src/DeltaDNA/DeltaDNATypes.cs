/*
 * Declares an engage response callback and a yes-or-no run condition.
 */
namespace DeltaDNA
{
    public delegate void EngageResponse(string response, int statusCode, string error);

    public interface TriggerCondition
    {
        bool CanExecute();
    }
}

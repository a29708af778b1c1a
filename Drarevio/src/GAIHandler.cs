/// <summary>
/// Declares only an empty public constructor, so instances carry no state and perform no work.
/// </summary>
public class GAIHandler {
    public GAIHandler() {
    }
}

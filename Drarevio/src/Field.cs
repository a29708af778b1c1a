/// <summary>
/// Holds one string set at construction and returns it unchanged whenever converted to text.
/// </summary>
public class Field {
    private readonly string parameter;

    public Field(string parameter) {
        this.parameter = parameter;
    }

    public override string ToString() {
        return parameter;
    }
}

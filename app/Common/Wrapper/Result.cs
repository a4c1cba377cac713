namespace MyApp.Common.Wrapper;

/// <summary>The answer of a request: whether it succeeded, its data, and the messages for the user.</summary>
public class Result<T>
{
    public bool Succeeded { get; init; }
    public T? Data { get; init; }
    public List<string> Messages { get; init; } = new();

    public static Result<T> Success(T? data) => new() { Succeeded = true, Data = data };

    public static Result<T> Fail(params string[] messages) => new() { Messages = messages.ToList() };
}

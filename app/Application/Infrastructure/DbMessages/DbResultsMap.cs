namespace MyApp.Application.Infrastructure.DbMessages;

/// <summary>Maps a database error number (SQLite's extended result code) to the key of its message.</summary>
public static class DbResultsMap
{
    public static string GetDbMessageMap(int dbResult) => dbResult switch
    {
        // SQLITE_CONSTRAINT_UNIQUE, SQLITE_CONSTRAINT_PRIMARYKEY
        2067 or 1555 => "El registre ja existeix!",
        // SQLITE_CONSTRAINT_FOREIGNKEY
        787 => "El registre està en ús!",
        _ => "Error de base de dades!"
    };
}

/*
 * Whether a popup form creates, updates or clones a record.
 */
namespace MyApp.Common.Enums;

public enum FormAction
{
    Create,
    Update,
    Clone
}

using System.ComponentModel.DataAnnotations;

namespace MyApp.Common.Enums;

/// <summary>A yes/no flag; the Display name is the translation key of its label.</summary>
public enum SNEnum
{
    [Display(Name = "Si")]
    Si,
    [Display(Name = "No")]
    No
}

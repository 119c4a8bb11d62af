/*
 * Contract for something that validates on demand, exposes the result, and reports both validity
 * changes and validation runs.
 */
using System;

namespace Cytelor.UI
{
    public interface IValidator
    {
        bool Validate();

        bool IsValid
        {
            get;
        }

        event EventHandler IsValidChanged;
        event EventHandler WasValidated;
    }
}

/*
 * Session phases visible only inside the assembly; starting is the default value.
 */
using UnityEngine;

internal enum SessionState
{
    starting,
    playing,
    between,
    suspended
}

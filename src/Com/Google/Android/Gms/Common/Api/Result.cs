/*
 * Contract for a result object that reports its Status through getStatus.
 */
using UnityEngine;

namespace Com.Google.Android.Gms.Common.Api {
public interface Result {
    Status getStatus();
}
}

// Stand-in for UnityScript's library (UnityScript.Lang): the namespace that the scripts import.
namespace UnityScript.Lang { }

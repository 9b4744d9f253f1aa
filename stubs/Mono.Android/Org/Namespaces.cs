// Stand-in for the org.json and org.apache.http packages of the Android platform: the app imports them and uses none
// of their types, so each namespace holds only a marker that makes it exist.
namespace Org.Json { class Marker { } }
namespace Org.Apache.Http.Client.Params { class Marker { } }

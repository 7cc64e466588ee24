// The protocol structs stand in TLProtocol.Data (002_ICSharpCode/src/TLProtocol/Data/DataStruct.cs);
// their serializers and users name them without it.
global using TLProtocol.Data;

namespace TLProtocol.Data { }

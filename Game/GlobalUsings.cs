// The protocol structs stand in TLProtocol.Data (TLProtocol/Data/DataStruct.cs);
// their serializers and users name them without it.
global using TLProtocol.Data;

namespace TLProtocol.Data { }

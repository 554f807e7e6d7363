/*
 * Stand-in for the native client library MNetComClient2_x64.dll, which belongs to an outside
 * product and can't be had here. It holds only the four entry points that MNetComClient2.cs
 * imports. No server is reached: a new client is not connected, and nothing here connects it.
 */
#include <stdbool.h>
#include <stdlib.h>

typedef struct NetComClient {
    bool connected;
} NetComClient;

NetComClient *MSample64_newMNetComClient(void)
{
    return calloc(1, sizeof(NetComClient));
}

void MSample64_deleteMNetComClient(NetComClient *client)
{
    free(client);
}

bool MSample64_DisconnectFromServer(NetComClient *client)
{
    client->connected = false;
    return !client->connected;
}

bool MSample64_AreWeConnected(NetComClient *client)
{
    return client->connected;
}

/* Stand-in for Windows wininet.dll InternetGetConnectedState: connected when a network
   interface other than loopback is up. */
#include <ifaddrs.h>
#include <net/if.h>
#include <stddef.h>

#define INTERNET_CONNECTION_LAN 0x02

int InternetGetConnectedState(int *description, int reserved)
{
    struct ifaddrs *list, *ifa;
    int up = 0;
    if (getifaddrs(&list) != 0)
        return 0;
    for (ifa = list; ifa != NULL; ifa = ifa->ifa_next)
        if (ifa->ifa_addr != NULL && (ifa->ifa_flags & IFF_UP) && !(ifa->ifa_flags & IFF_LOOPBACK))
            up = 1;
    freeifaddrs(list);
    *description = up ? INTERNET_CONNECTION_LAN : 0;
    return up;
}

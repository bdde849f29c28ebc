/*
 * Stand-in for the communication card's library cfcard. The card is a setting:
 * STUB_CARD is its name (default BRITEVEX-CFN100-1S); "none" means no card is inserted.
 */
#include <stdlib.h>
#include <string.h>

static const char *card_name(void)
{
    const char *name = getenv("STUB_CARD");
    return name != NULL && name[0] != '\0' ? name : "BRITEVEX-CFN100-1S";
}

/* The card's serial port number; 0 (COM0) when there is no card. */
int ActivePortNum(void)
{
    return strcmp(card_name(), "none") == 0 ? 0 : 1;
}

/* The card's ID as a UTF-16 string, or NULL when there is no card. */
const unsigned short *CurrentCardID(void)
{
    static unsigned short id[128];
    const char *name = card_name();
    size_t i;
    if (strcmp(name, "none") == 0) return NULL;
    for (i = 0; name[i] != '\0' && i < 127; i++) id[i] = (unsigned char)name[i];
    id[i] = 0;
    return id;
}

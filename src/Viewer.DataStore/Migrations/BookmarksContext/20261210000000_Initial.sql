CREATE TABLE IF NOT EXISTS "__EFMigrationsHistory" (
    "MigrationId" TEXT NOT NULL CONSTRAINT "PK___EFMigrationsHistory" PRIMARY KEY,
    "ProductVersion" TEXT NOT NULL
);

CREATE TABLE "BookmarkFolders" (
    "Id" TEXT NOT NULL CONSTRAINT "PK_BookmarkFolders" PRIMARY KEY,
    "Name" TEXT NOT NULL,
    "Default" INTEGER NOT NULL,
    "Order" INTEGER NOT NULL,
    "Features" TEXT NOT NULL
);

INSERT INTO "__EFMigrationsHistory" ("MigrationId", "ProductVersion")
VALUES ('20261210000000_Initial', '10.0.15');

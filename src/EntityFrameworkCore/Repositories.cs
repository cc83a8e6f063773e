/*
 * Gives each of the five repository interfaces an implementation over FileSystemDbContext by
 * inheriting EfCoreRepository. None of them adds a query, so lists, lookups, deletes and inserts
 * all run through the shared base, which saves each change at once.
 */
using Volo.Abp.EntityFrameworkCore;
using QuaviNia.XTime.FileSystem.File;
using QuaviNia.XTime.Module.Module;
using QuaviNia.XTime.Site.Site;

namespace QuaviNia.XTime.FileSystem.EntityFrameworkCore;

public class FilesRepository(FileSystemDbContext dbContext)
    : EfCoreRepository<FileSystemDbContext, Files>(dbContext), IFilesRepository;

public class FileCategoriesRepository(FileSystemDbContext dbContext)
    : EfCoreRepository<FileSystemDbContext, FileCategories>(dbContext), IFileCategoriesRepository;

public class ChannelsRepository(FileSystemDbContext dbContext)
    : EfCoreRepository<FileSystemDbContext, Channels>(dbContext), IChannelsRepository;

public class CategoriesRepository(FileSystemDbContext dbContext)
    : EfCoreRepository<FileSystemDbContext, Categories>(dbContext), ICategoriesRepository;

public class ModulesRepository(FileSystemDbContext dbContext)
    : EfCoreRepository<FileSystemDbContext, Modules>(dbContext), IModulesRepository;
